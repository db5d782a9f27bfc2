/*
 * Wraps a DbAccess connection to a database file in StreamingAssets for lookups by ID. ConnectDB
 * must run before any read. Each read opens a reader, keeps the value from the last row returned
 * and closes the reader. The connection is closed when the application quits.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class MyDbpass_Sys : MonoBehaviour
{

    public string DBnameSys;
    private DbAccess db;


    public void ConnectDB()
    {
        //Create instance of DBAccess Class, Create/Open DB  	

        db = new DbAccess(getPath() + DBnameSys);  //Create/Open DB



    }

    public int ReadInt(string TableName, string ColumeName, int IDnumber)
    {
        // Returns 0 when no row matches the ID.
        int GetInt = 0;

        SqliteDataReader READ = db.SelectWhere(TableName, new string[] { ColumeName }, new string[] { "ID" }, new string[] { "=" }, new string[] { IDnumber.ToString() });
        while (READ.Read())
        {
            GetInt = READ.GetInt32(0);
        }


        READ.Close();
        return GetInt;
    }

    public string ReadString(string TableName, string ColumeName, int IDnumber)
    {
        string GetString = null;

        SqliteDataReader READ = db.SelectWhere(TableName, new string[] { ColumeName }, new string[] { "ID" }, new string[] { "=" }, new string[] { IDnumber.ToString() });
        while (READ.Read())
        {
            // A value that cannot be read as text is read as a float and converted to a string.
            // Null means no row matched.
            try
            {
                GetString = READ.GetString(0);
            }
            catch
            {
                GetString = READ.GetFloat(0).ToString();
            }

        }
        READ.Close();
        return GetString;
    }

    public bool Exist(string TableName, string ColumName, int ID)
    {
        bool GetBool = false;

        // True only when the first column of the last row read is nonzero.
        SqliteDataReader READ = db.Exist(TableName, ColumName, "ID", ID);

        while (READ.Read())
        {
            if (READ.GetInt32(0) == 0)
            {
                GetBool = false;
            }
            else
            {
                GetBool = true;
            }


        }

        READ.Close();
        return GetBool;
    }

    public int Count(string TableName,string ColumeName)
    {
        int GetCount = 0;

        SqliteDataReader READ = db.Count(TableName, ColumeName);

        while (READ.Read())
        {
            GetCount = READ.GetInt32(0);
        }
        READ.Close();
        return GetCount;

    }




    public void CloseDB()
    {
        db.CloseSqlConnection();
    }   // Close DB


    string getPath()
    {
        // Prefix of the connection string. ConnectDB appends DBnameSys to it.
        return "data source=" + Application.dataPath + "/StreamingAssets/";
    }

    void OnApplicationQuit()
    {
        CloseDB();
    }
}
