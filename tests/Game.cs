using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game as the example starts it, for the tests: a fresh save made from the template (changed
// by the given SQL, if any), a scene loaded through the example's SceneBuilder, and its Host to
// play commands on. What the host prints is kept in Screen.
public class Game
{
    public readonly StringWriter Screen = new StringWriter();
    public readonly Host Host;

    public Game(string sql = null, string scene = "Shop", int seed = 1)
    {
        string folder = Path.Combine(Path.GetTempPath(), "shop-test-" + System.Guid.NewGuid().ToString("N"));
        SceneBuilder.UseSaveFolder(folder);
        if (sql != null)
        {
            File.Copy(Application.dataPath + "/StreamingAssets/User.db", folder + "/User.db");
            using (SqliteConnection db = new SqliteConnection("data source=" + folder + "/User.db"))
            {
                db.Open();
                SqliteCommand command = db.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
        AF.OnAdvanturePage = false;
        AF.Dragable = false;
        Time.timeScale = 1f;
        Engine.Exceptions.Clear();
        Random.InitState(seed);
        SceneBuilder.Register();
        SceneManager.LoadScene(scene);
        Host = new Host(Screen);
        Host.Frame();
    }

    // Plays the commands; returns what the host printed for them.
    public string Play(params string[] commands)
    {
        int start = Screen.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
        return Screen.ToString().Substring(start);
    }
}
