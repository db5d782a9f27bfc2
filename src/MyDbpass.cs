/*
 * Opens the player's SQLite database and reads or writes single cells by row ID, all through one
 * DbAccess connection. ConnectDB has to run before any other call, and CloseDB or quitting the
 * game closes the connection. Table and column names are joined into the SQL text, while IDs and
 * values are passed as parameters. Reads give 0 or null when no row matches, and Count, Max and
 * ReadID summarise a whole table.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The player's database in persistentDataPath. A missing file is a new game: the template
/// StreamingAssets/User.db is copied there first. Writes update existing rows only; callers
/// insert a row before they write to it.
/// </summary>
public class MyDbpass : MonoBehaviour
{

    public string DBnameUser;
    private DbAccess db;


    public void ConnectDB()
    {
        // The template is copied only when the player file is missing, so an existing save is
        // never replaced. CreateDirectory does nothing if the folder is already there.
        string path = Application.persistentDataPath + "/" + DBnameUser;
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.Copy(Application.dataPath + "/StreamingAssets/" + DBnameUser, path);
        }
        db = new DbAccess("data source=" + path);
    }

    public int ReadInt(string TableName, string ColumeName, int IDnumber)
    {
        // With no row, or a NULL value, 0 is returned.
        int GetInt = 0;
        using (SqliteDataReader READ = db.ExecuteQuery("SELECT " + ColumeName + " FROM " + TableName + " WHERE ID = @p0", IDnumber))
        {
            // If several rows share the ID, the loop keeps the value from the last row read.
            while (READ.Read())
            {
                GetInt = READ.IsDBNull(0) ? 0 : READ.GetInt32(0);
            }
        }
        return GetInt;
    }

    public string ReadString(string TableName, string ColumeName, int IDnumber)
    {
        string GetString = null;
        using (SqliteDataReader READ = db.ExecuteQuery("SELECT " + ColumeName + " FROM " + TableName + " WHERE ID = @p0", IDnumber))
        {
            while (READ.Read())
            {
                // GetValue and ToString also turn numbers into text, so an INTEGER 42 reads as
                // "42". EventControl stops reading event lines at the first ID for which this
                // returns null.
                GetString = READ.IsDBNull(0) ? null : READ.GetValue(0).ToString();
            }
        }
        return GetString;
    }

    public void WriteInt(string TableName, string ColumeName, int IDnumber, int value)
    {
        // If no row has that ID, the UPDATE changes nothing and raises no error.
        db.ExecuteNonQuery("UPDATE " + TableName + " SET " + ColumeName + " = @p0 WHERE ID = @p1", value, IDnumber);
    }

    public void WriteString(string TableName, string ColumeName, int IDnumber, string value)
    {
        db.ExecuteNonQuery("UPDATE " + TableName + " SET " + ColumeName + " = @p0 WHERE ID = @p1", value, IDnumber);
    }

    public void WriteNull(string TableName, string ColumeName, int IDnumber)
    {
        db.ExecuteNonQuery("UPDATE " + TableName + " SET " + ColumeName + " = NULL WHERE ID = @p0", IDnumber);
    }

    public bool Exist(string TableName, string ColumName, int ID)
    {
        // True only when the row is there and the column is not NULL.
        using (SqliteDataReader READ = db.Exist(TableName, ColumName, "ID", ID))
        {
            // COUNT always returns one row, even when nothing matches, so the count decides the
            // result. For example, an absent ID 5 gives 0 and so false.
            return READ.Read() && READ.GetInt32(0) != 0;
        }
    }

    public bool IDExist(string TableName, int ID)
    {
        // This counts the ID column of the rows with that ID, so it is true when such a row exists
        // and its ID is not NULL.
        return Exist(TableName, "ID", ID);
    }

    public void InsertID(string TableName, int ID)
    {
        // Only ID is set, and the other columns take the table's defaults. ReadInt and ReadString
        // then give 0 or null for them until they are written.
        db.ExecuteNonQuery("INSERT INTO " + TableName + " (ID) VALUES (@p0)", ID);
    }

    public void InsertInto(string TableName, string[] values)
    {
        // The values fill the table's first values.Length columns in order; the rest stay NULL.
        List<string> columns = new List<string>();
        using (SqliteDataReader READ = db.ExecuteQuery("PRAGMA table_info(" + TableName + ")"))
        {
            while (READ.Read() && columns.Count < values.Length)
            {
                columns.Add(READ.GetString(1));
            }
        }
        string[] parameters = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            parameters[i] = "@p" + i;
        }
        // Every value is bound as text. SQLite's column affinity stores "3" in an INTEGER column
        // as the number 3.
        db.ExecuteNonQuery("INSERT INTO " + TableName + " (" + string.Join(", ", columns.ToArray()) + ") VALUES (" + string.Join(", ", parameters) + ")", values);
    }

    public void DeleteLine(string TableName, int ID)
    {
        db.ExecuteNonQuery("DELETE FROM " + TableName + " WHERE ID = @p0", ID);
    }

    public int Count(string TableName, string ColumeName)
    {
        // Counts the non-NULL values of the column.
        using (SqliteDataReader READ = db.Count(TableName, ColumeName))
        {
            return READ.Read() ? READ.GetInt32(0) : 0;
        }
    }

    public int CountID(string TableName)
    {
        // Counts the rows.
        return Count(TableName, "*");
    }

    public int Max(string TableName, string ColumeName)
    {
        using (SqliteDataReader READ = db.ExecuteQuery("SELECT MAX(" + ColumeName + ") FROM " + TableName))
        {
            // MAX over an empty table is NULL, which is read as 0, the same result as a real
            // maximum of 0.
            return READ.Read() && !READ.IsDBNull(0) ? READ.GetInt32(0) : 0;
        }
    }

    public List<int> ReadID(string TableName, string ColumeName, int value)
    {
        // IDs of the rows whose column equals the value, in ID order.
        List<int> IDs = new List<int>();
        using (SqliteDataReader READ = db.ExecuteQuery("SELECT ID FROM " + TableName + " WHERE " + ColumeName + " = @p0 ORDER BY ID", value))
        {
            while (READ.Read())
            {
                IDs.Add(READ.GetInt32(0));
            }
        }
        return IDs;
    }

    public void CloseDB()
    {
        db.CloseSqlConnection();
    }

    /// <summary>
    /// Unity calls this when the game quits. A second close does nothing, because
    /// CloseSqlConnection clears the connection after closing it.
    /// </summary>
    void OnApplicationQuit()
    {
        CloseDB();
    }
}
