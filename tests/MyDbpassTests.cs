/*
 * Checks MyDbpass against a real SQLite save in a fresh temporary folder per test. Connecting to
 * an empty folder leaves a User.db holding the template, and reconnecting to the same folder keeps
 * what was written. The tests pin down how reads treat missing rows and NULLs, that writes only
 * change rows that already exist, and how counts, maxima, ID lists and deletes behave.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The meanings of the user database that the game's callers rely on.
public class MyDbpassTests
{
    /// <summary>
    /// Calling this again with the same folder reopens the save written there.
    /// </summary>
    static MyDbpass NewGame(string folder)
    {
        Application.persistentDataPath = folder;
        MyDbpass user = new GameObject("AF").AddComponent<MyDbpass>();
        user.DBnameUser = "User.db";
        user.ConnectDB();
        return user;
    }

    /// <summary>
    /// A GUID-named folder keeps each test's save apart.
    /// </summary>
    static string FreshFolder()
    {
        return Path.Combine(Path.GetTempPath(), "shop-test-" + System.Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void ANewGameIsTheTemplateAndASavedGameIsKept()
    {
        string folder = FreshFolder();
        MyDbpass user = NewGame(folder);
        Assert.True(File.Exists(Path.Combine(folder, "User.db")));
        Assert.True(user.IDExist("user_data", 0));
        Assert.Equal(0, user.ReadInt("user_data", "tutorial", 0));
        user.WriteInt("user_data", "money", 0, 25);
        // The first connection is closed before a second one opens the same file.
        user.CloseDB();
        Assert.Equal(25, NewGame(folder).ReadInt("user_data", "money", 0));
    }

    [Fact]
    public void WritesUpdateExistingRowsOnly()
    {
        MyDbpass user = NewGame(FreshFolder());
        // A missing row reads as 0 through ReadInt and as null through ReadString.
        Assert.Equal(0, user.ReadInt("material", "number", 7));
        Assert.Null(user.ReadString("material", "number", 7));
        // Writing to a missing row creates nothing.
        user.WriteInt("material", "number", 7, 3);
        Assert.False(user.IDExist("material", 7));
        user.InsertID("material", 7);
        user.WriteInt("material", "number", 7, 3);
        Assert.Equal(3, user.ReadInt("material", "number", 7));
        user.WriteNull("material", "number", 7);
        // A NULL reads back as 0.
        Assert.Equal(0, user.ReadInt("material", "number", 7));
    }

    [Fact]
    public void ExistNeedsTheRowAndAValue()
    {
        MyDbpass user = NewGame(FreshFolder());
        Assert.False(user.Exist("material", "number", 8));
        // InsertInto fills only the first columns it is given; the rest stay NULL.
        user.InsertInto("material", new string[] { "8" });
        Assert.True(user.IDExist("material", 8));
        Assert.False(user.Exist("material", "number", 8));
        user.InsertInto("Mission", new string[] { "5", "1" });
        Assert.True(user.Exist("Mission", "mission", 5));
        Assert.Equal(1, user.ReadInt("Mission", "mission", 5));
    }

    [Fact]
    public void CountsMaxAndIDsInOrder()
    {
        MyDbpass user = NewGame(FreshFolder());
        // Counts are taken relative to whatever rows the template already holds.
        int rows = user.CountID("Mission");
        user.InsertInto("Mission", new string[] { "12", "0" });
        user.InsertInto("Mission", new string[] { "3", "0" });
        user.InsertInto("Mission", new string[] { "7", "1" });
        user.InsertInto("Mission", new string[] { "9" });
        Assert.Equal(rows + 4, user.CountID("Mission"));
        // Count skips NULLs: row 9 has no mission value, so only three of the four new rows count.
        Assert.Equal(rows + 3, user.Count("Mission", "mission"));
        Assert.Equal(12, user.Max("Mission", "ID"));
        // ReadID lists the IDs whose mission is 0, with 3 coming before 12; row 7, whose mission
        // is 1, is left out.
        List<int> open = user.ReadID("Mission", "mission", 0);
        Assert.True(open.IndexOf(3) < open.IndexOf(12));
        Assert.DoesNotContain(7, open);
        user.DeleteLine("Mission", 12);
        Assert.False(user.IDExist("Mission", 12));
        // With 12 gone, the maximum falls to the next highest, 9.
        Assert.Equal(9, user.Max("Mission", "ID"));
    }
}
