using Mono.Data.Sqlite;

/// <summary>
/// SQLite helper shared by MyDbpass and MyDbpass_Sys. Table and column names are joined into the
/// SQL text; every value goes in as a parameter.
/// </summary>
public class DbAccess
{
    private SqliteConnection dbConnection;

    public DbAccess(string connectionString)
    {
        dbConnection = new SqliteConnection(connectionString);
        dbConnection.Open();
    }

    public SqliteDataReader ExecuteQuery(string sqlQuery, params object[] values)
    {
        SqliteCommand dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        for (int i = 0; i < values.Length; i++)
        {
            dbCommand.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
        }
        return dbCommand.ExecuteReader();
    }

    public void ExecuteNonQuery(string sqlQuery, params object[] values)
    {
        using (SqliteDataReader reader = ExecuteQuery(sqlQuery, values)) { }
    }

    public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values)
    {
        // Each condition compares a column with a parameter; the conditions are joined with AND.
        string query = "SELECT " + string.Join(", ", items) + " FROM " + tableName;
        for (int i = 0; i < col.Length; i++)
        {
            query += (i == 0 ? " WHERE " : " AND ") + col[i] + " " + operation[i] + " @p" + i;
        }
        return ExecuteQuery(query, values);
    }

    public SqliteDataReader Exist(string tableName, string colName, string idName, int id)
    {
        // COUNT of a column skips NULL, so a row whose column is NULL counts as absent.
        return ExecuteQuery("SELECT COUNT(" + colName + ") FROM " + tableName + " WHERE " + idName + " = @p0", id);
    }

    public SqliteDataReader Count(string tableName, string colName)
    {
        return ExecuteQuery("SELECT COUNT(" + colName + ") FROM " + tableName);
    }

    public void CloseSqlConnection()
    {
        if (dbConnection != null)
        {
            dbConnection.Close();
            dbConnection = null;
        }
    }
}
