using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The shop through the example's scenes: the start, tools and chests, boss skills, decorations,
// shop life and the pause menu.
public class ShopTests
{
    // After the tutorial: 1000 G, Anna (staff 2) hired but not at work, a work table and a chest.
    public const string AfterTutorial =
        "UPDATE user_data SET tutorial = 99, money = 1000, storage = 20 WHERE ID = 0;" +
        "INSERT INTO stuff VALUES (2, 'Anna', 100, 0, 10, 0, 12, 0, 8, 0, 10, 0, 10, 0, 2, NULL, NULL, NULL, NULL, NULL);" +
        "INSERT INTO shop_item (ID, handwork, chest) VALUES (0, 0, 0);" +
        "INSERT INTO Mission VALUES (0, 2), (1, 1), (2, 1);";
    // Anna at the work table, a Wooden Sword in its queue (10 s).
    public const string Crafting = "UPDATE shop_item SET handwork_user = 2 WHERE ID = 0; UPDATE CraftingList SET handwork0 = 400 WHERE ID = 0;";

    public static CraftControl Table => AF.UI_s.ShopItemButtons[8].GetComponent<ShopItemButton>().CC;

    [Fact]
    public void ANewGameShowsThePetChosenAndPlaysTheFirstEvent()
    {
        Game game = new Game(null, "Start");
        // The title picture drifts from corner to corner of ±32 and stops at the one chosen.
        Transform map = Object.FindObjectOfType<MapSelfMove>().transform;
        float far = 0;
        for (int i = 0; i < 600; i++)
        {
            game.Host.Frame();
            far = System.Math.Max(far, System.Math.Max(System.Math.Abs(map.position.x), System.Math.Abs(map.position.y)));
        }
        Assert.Equal(32f, far);
        game.Play("click Petchoose SetPet 1");
        int pet = Object.FindObjectOfType<Petchoose>().PetID;
        string shown = game.Play("click StartMenu StartGame");
        Assert.Equal(pet, AF.User.ReadInt("user_data", "Pet", 0));
        Assert.Equal("Pet" + pet + "(Clone)", AF.MC.Pet.name);
        Assert.Contains("Canvas/money: 0", shown);
        Assert.Contains("Canvas/StuffButton/Label: Staff [off]", shown);
        // A new game (tutorial 0, no money) plays event 0; its end pays mission 0 and opens the tutorial.
        Assert.True(AF.EC.Onevent);
        Assert.Contains("Staff0(Clone)/Bubble/Text: " + AF.Sys.ReadString("Event", "English", 0), shown);
        shown = game.Play("wait 13");
        Assert.Equal(2, AF.User.ReadInt("Mission", "mission", 0));
        Assert.Contains("Canvas/money: 200", shown);
        Assert.True(AF.User.IDExist("stuff", 2));
        Assert.True(AF.UI_s.Tutor_UI.activeSelf);
        Assert.Equal(0, AF.MC.Tutor.ID);
        // In again from the title: with money at tutorial 0 the tutorial resumes at page 2, no event.
        game.Play("click UI_shop ButtonPurse", "click Purse Quit", "click StartMenu StartGame");
        Assert.False(AF.EC.Onevent);
        Assert.Equal(2, AF.MC.Tutor.ID);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ToolsAndChestsAreBoughtAsTheTutorialAsks()
    {
        Game game = new Game("UPDATE user_data SET money = 250 WHERE ID = 0;");
        string shown = game.Play("click UI_shop ButtonShop");
        Assert.Contains("Shop_item_purchase/Buttons2/Prices2: 100", shown);
        Assert.Contains("Shop_item_purchase/Buttons5/Prices5: 50 [off]", shown);
        // Step 0: the work table; a second one would cost twice as much.
        shown = game.Play("click Shop_item_purchase Purchase 2");
        Assert.Equal(150, AF.MC.getmoney());
        Assert.Equal(0, AF.User.ReadInt("shop_item", "handwork", 0));
        Assert.Equal(2, Table.ItemCode);
        Assert.Equal(1, AF.User.ReadInt("user_data", "tutorial", 0));
        Assert.Contains("Buttons2/Prices2: 200 [off]", shown);
        // Step 1: a chest, 10 places of storage; the window closes.
        shown = game.Play("click Shop_item_purchase Purchase 5");
        Assert.Equal(100, AF.MC.getmoney());
        Assert.Equal(10, AF.User.ReadInt("user_data", "storage", 0));
        Assert.NotNull(AF.UI_s.ShopItemButtons[20].GetComponent<ShopItemButton>().CoC);
        Assert.Equal(2, AF.User.ReadInt("user_data", "tutorial", 0));
        Assert.Contains("Canvas/ShopUpgradeUI [closed]", shown);
        // The chest's upgrade (100) and a second chest (50): 100 G buy the upgrade, then nothing more.
        game.Play("click UI_shop ButtonShop", "click Shop_item_purchase Purchase 5", "click Shop_item_purchase Purchase 6");
        Assert.Equal(0, AF.MC.getmoney());
        Assert.Equal(1, AF.User.ReadInt("shop_item", "chest", 0));
        Assert.False(AF.User.Exist("shop_item", "chest", 1));
        Assert.Equal(20, AF.User.ReadInt("user_data", "storage", 0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BossSkillsAreBoughtTierByTier()
    {
        Game game = new Game(AfterTutorial);
        game.Play("click UI_shop ButtonShop", "click ShopUpgradeUI SetTab 1");
        // Organization I and II (200, 500): each tier lets a station queue two more crafts.
        string shown = game.Play("click Shop_Boss_skills Purchase 4", "click Shop_Boss_skills Purchase 4");
        Assert.Equal(300, AF.MC.getmoney());
        Assert.Equal(1, AF.User.ReadInt("user_data", "BossSkills4", 0));
        Assert.Equal(4, AF.User.ReadInt("user_data", "CraftingNumber", 0));
        Assert.Contains("Shop_Boss_skills/Skill_name0: Organization III", shown);
        Assert.Contains("Shop_Boss_skills/Buy0/Price0: 1000", shown);
        // Tier III costs 1000: too little money, nothing changes.
        game.Play("click Shop_Boss_skills Purchase 4");
        Assert.Equal(300, AF.MC.getmoney());
        Assert.Equal(1, AF.User.ReadInt("user_data", "BossSkills4", 0));
        // Name Tags has one tier: sold out once bought.
        shown = game.Play("click Shop_Boss_skills Purchase 5");
        Assert.Equal(200, AF.MC.getmoney());
        Assert.Contains("Shop_Boss_skills/Buy5/Price5: Sold out [off]", shown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ADecorationChosenDressesTheShop()
    {
        Game game = new Game(AfterTutorial + "UPDATE user_data SET DecorationLock = 1 WHERE ID = 0;");
        string shown = game.Play("click UI_shop ButtonShop", "click ShopUpgradeUI SetTab 2");
        // Groups 0 and 1 are open; the decoration in use has no "new" sign.
        DecorationDisplay wall = Object.FindObjectOfType<DecorationDisplay>();
        Assert.False(wall.Decoration2[0].activeSelf);
        Assert.Contains("DecorationDisplay0/Decoration1_1/new: NEW", shown);
        Assert.DoesNotContain("DecorationDisplay0/Decoration0_0/new", shown);
        shown = game.Play("click DecorationDisplay#0 Click 3");
        Assert.Equal(3, AF.User.ReadInt("user_data", "decoration_0", 0));
        Assert.Equal("wall3", AF.UI_s.Shop_Background[0].sprite.name);
        Assert.Contains("DecorationDisplay0/Decoration1_1/new [closed]", shown);
        Assert.Equal(Color.green, wall.Decoration1[1].GetComponent<Image>().color);
        // Slot 7 dresses both fences.
        game.Play("click DecorationDisplay#7 Click 2");
        Assert.Equal("fence0_2", AF.UI_s.Shop_Background[7].sprite.name);
        Assert.Equal("fence1_2", AF.UI_s.Shop_Background[8].sprite.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheShopLives()
    {
        Game game = new Game(AfterTutorial + Crafting);
        string shown = game.Play("wait 12");
        Assert.Matches("Canvas/Info: Anna made .*Wooden Sword!", shown);
        // The pet: a coin of 1 or 2 G now and then, else it barks.
        int coins = 0;
        int barks = 0;
        for (int i = 0; i < 8; i++)
        {
            int before = AF.MC.getmoney();
            shown = game.Play("click UI_shop PetOnClick");
            int gain = AF.MC.getmoney() - before;
            if (gain > 0)
            {
                Assert.InRange(gain, 1, 2);
                coins++;
            }
            else
            {
                Assert.Equal(AF.MC.GetString(279), AF.MC.Pet.GetComponentInChildren<Text>().text);
                barks++;
            }
        }
        Assert.True(coins > 0 && barks > 0);
        shown = game.Play("click UI_shop ShowBossClicked");
        Assert.Matches(@"Staff0\(Clone\)/Bubble/Text: .+", shown);
        Assert.Contains(AF.MC.Boss.GetComponentInChildren<Text>().text, new[] { 226, 227, 228, 229, 230, 231 }.Select(AF.MC.GetString));
        shown = game.Play("click UI_shop ShowClock");
        Assert.Matches(@"Canvas/ShopItemButtons26/Clock\(Clone\): \d+:\d+", shown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ThePauseMenuStopsTimeAndLeadsToTheTitle()
    {
        Game game = new Game(AfterTutorial + Crafting);
        game.Play("wait 2");
        float rate = Table.craft_rate;
        Assert.True(rate > 0);
        game.Play("click UI_shop ButtonPurse", "wait 5");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(rate, Table.craft_rate);
        game.Play("click Purse Resume", "wait 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Table.craft_rate > rate);
        string shown = game.Play("click UI_shop ButtonPurse", "click Purse Quit");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.Contains("Canvas/StartButton/Label: Start", shown);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Engine.Exceptions);
    }
}
