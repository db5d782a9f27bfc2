using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

// Events and the tutorial: event 0 at a new game, a restart at a saved step, an
// event mission delivered from the list, and the tutor panel's text rules.
public class TutorialTests
{
    static string Line(int id) => AF.Sys.ReadString("Event", "English", id);
    static string Bubble => AF.MC.Boss.GetComponentInChildren<UnityEngine.UI.Text>().text;

    [Fact]
    public void EventZeroSpeaksItsLinesThenPaysMissionZero()
    {
        Game game = new Game();
        Assert.True(AF.EC.Onevent);
        Assert.Equal(Line(0), Bubble);
        // While the event plays the boss, the pet and the clock do nothing.
        game.Play("screen");
        string quiet = game.Play("click UI_shop ShowBossClicked", "click UI_shop PetOnClick", "click UI_shop ShowClock");
        Assert.All(quiet.Split('\n'), line => Assert.True(line == "" || line.StartsWith("> "), line));
        Assert.Equal(0, AF.MC.getmoney());
        string shown = game.Play("wait 13");
        Assert.Matches("(?s)" + Line(1) + ".*" + Line(2) + ".*" + Line(3), shown);
        Assert.False(AF.EC.Onevent);
        // Mission 0's reward: 200 G, 4 wood, Anna; then mission 0 is seen (2) and mission 1 open.
        Assert.Equal(200, AF.MC.getmoney());
        Assert.Equal(4, AF.User.ReadInt("material", "number", 1));
        Assert.True(AF.User.IDExist("stuff", 2));
        Assert.Equal(2, AF.User.ReadInt("Mission", "mission", 0));
        Assert.Equal(0, AF.User.ReadInt("Mission", "mission", 1));
        Assert.Contains("Canvas/Tutor_UI/Tutor_UI_text: " + AF.MC.GetString(216), shown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WorkAtStepTwoAndTheSwordAtStepThreeGoThroughWithTheirWindowsHidden()
    {
        // Step 2: the work table and the chest are bought, Anna waits in the staff list.
        Game game = new Game(
            "UPDATE user_data SET tutorial = 2, money = 50 WHERE ID = 0;" +
            "INSERT INTO stuff VALUES (2, 'Anna', 100, 0, 10, 0, 12, 0, 8, 0, 10, 0, 10, 0, 2, NULL, NULL, NULL, NULL, NULL);" +
            "INSERT INTO shop_item (ID, handwork, chest) VALUES (0, 0, 0);" +
            "INSERT INTO material VALUES (1, 4);" +
            "INSERT INTO Mission VALUES (0, 2), (1, 0);");
        game.Play("click UI_shop ButtonStuff", "click StuffBrief workButton");
        Assert.Equal(3, AF.User.ReadInt("user_data", "tutorial", 0));
        game.Play("click ShopItemButton#8 click", "click DisplayingGearButton DisplayGearDetail", "click DisplayingGearButton DisplayGearDetail");
        Assert.Equal(4, AF.User.ReadInt("user_data", "tutorial", 0));
        Assert.Equal(400, AF.User.ReadInt("CraftingList", "handwork0", 0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTutorialResumesAtASavedStep()
    {
        // Step 6: the horse is bought, Anna still at the work table.
        Game game = new Game(
            "UPDATE user_data SET tutorial = 6, money = 140 WHERE ID = 0;" +
            "INSERT INTO stuff (ID, Name, HP, STR, DEX, INT, VIT, LUK, skillLock) VALUES (2, 'Anna', 100, 10, 12, 8, 10, 10, 2);" +
            "INSERT INTO shop_item (ID, handwork, horse, chest, handwork_user) VALUES (0, 0, 0, 0, 2);" +
            "INSERT INTO Mission VALUES (0, 2), (1, 1), (2, 0);");
        Assert.False(AF.EC.Onevent);
        Assert.True(AF.UI_s.button_move.GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(AF.UI_s.MyGameobjects[2].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(AF.UI_s.Tutor_UI.activeSelf);
        Assert.Equal(13, AF.MC.Tutor.ID);
        // Leaving move mode waits for the horse's rider; with Anna on the horse the step is 7.
        game.Play("click UI_shop DragModeStart", "click UI_shop DragModeStart");
        Assert.Equal(6, AF.User.ReadInt("user_data", "tutorial", 0));
        game.Play("mouse StuffDrag#0 CraftControl#1", "click UI_shop DragModeStart");
        Assert.Equal(7, AF.User.ReadInt("user_data", "tutorial", 0));
        Assert.Equal(2, AF.User.ReadInt("shop_item", "horse_user", 0));
        Assert.True(AF.UI_s.MyGameobjects[2].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Empty(Engine.Exceptions);

        // Step 0 with event 0 seen and no money: the event is not played again.
        new Game("INSERT INTO Mission VALUES (0, 2);");
        Assert.False(AF.EC.Onevent);
        // Step 11: the last panels play and the step is 99 at once.
        new Game("UPDATE user_data SET tutorial = 11 WHERE ID = 0;");
        Assert.Equal(99, AF.User.ReadInt("user_data", "tutorial", 0));
    }

    [Fact]
    public void AnEventMissionDeliveredPlaysItsEventAndPaysOnce()
    {
        // After the tutorial: mission 182 done, so mission 11 (event 11) can be delivered.
        Game game = new Game(
            "UPDATE user_data SET tutorial = 99, money = 500 WHERE ID = 0;" +
            "INSERT INTO Mission VALUES (0, 2), (182, 1), (11, 0);");
        game.Play("click UI_shop ButtonMission");
        string shown = game.Play("click Mission Deliver");
        Assert.Contains("Canvas/Mission_UI [closed]", shown);
        Assert.True(AF.EC.Onevent);
        // Delivered again while its lines play, the event is not started a second time.
        game.Play("wait 1", "click UI_shop ButtonMission", "click Mission Deliver");
        shown += game.Play("wait 10");
        Assert.Matches("(?s)" + Line(1100) + ".*" + Line(1101) + ".*" + Line(1102) + ".*Mission complete", shown);
        // Cleo hired once, her recipes open, no gold; mission 11 seen and gone from the list.
        Assert.Equal(1, AF.User.CountID("stuff"));
        Assert.True(AF.User.IDExist("CraftAvailable", 500));
        Assert.Equal(500, AF.MC.getmoney());
        Assert.Equal(2, AF.User.ReadInt("Mission", "mission", 11));
        game.Play("click UI_overall Close", "click UI_shop ButtonMission");
        Assert.Empty(Object.FindObjectsOfType<Mission>());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTutorPanelWrapsKeepsTagsAndDropsAt()
    {
        new Game("INSERT INTO Mission VALUES (0, 2);");
        string sys = "data source=" + Application.dataPath + "/StreamingAssets/Sys.db";
        using (SqliteConnection db = new SqliteConnection(sys))
        {
            db.Open();
            SqliteCommand command = db.CreateCommand();
            command.CommandText = "INSERT INTO tutorial VALUES (900, 'Press <b>A</b>, <color=#ffff00ff>Go</color> and <color=#00ff00ff>Run</color>@ now, then wait a bit for it.')";
            command.ExecuteNonQuery();
            try
            {
                TutorUI tutor = AF.MC.Tutor;
                tutor.SetTutor(900);
                // English lines break at the first space from the 40th character on; each tagged
                // character carries its own tags, a tag with no value and the second tag too; '@' is
                // dropped and not counted.
                string go = "<color=#ffff00ff>G</color><color=#ffff00ff>o</color>";
                string run = "<color=#00ff00ff>R</color><color=#00ff00ff>u</color><color=#00ff00ff>n</color>";
                Assert.Equal("Tutorial\nPress <b>A</b>, " + go + " and " + run + " now, then wait a bit \nfor it.  ", tutor.T.text);
                // Paging stays within 0 and the furthest panel shown.
                tutor.ResetTutor(1);
                Assert.Equal(900, tutor.ID);
                tutor.ResetTutor(-1000);
                Assert.Equal(0, tutor.ID);
            }
            finally
            {
                command.CommandText = "DELETE FROM tutorial WHERE ID = 900";
                command.ExecuteNonQuery();
            }
        }
    }
}
