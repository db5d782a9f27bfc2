using UnityEngine;
using Xunit;

// The staff through the example's shop scene: the list and work, the card, gear, skills, the
// bestiary, and the rules of the hands that equipping rests on.
public class StaffTests
{
    const string StaffList = "click UI_shop ButtonStuff";
    const string Detail = "click StuffBrief ShowStuffDetail";

    static UI_StuffDetail DetailCard => AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>();

    static int? Worn(int slot)
    {
        return AF.User.IDExist("gear_onuse", 10 + slot) ? AF.User.ReadInt("gear_onuse", "gearID", 10 + slot) : (int?)null;
    }

    [Fact]
    public void AWorkerGoesToTheFirstFreeStationAndComesBack()
    {
        // A forge beside the work table: the forge (code 1) comes first in slot 0.
        Game game = new Game(ShopTests.AfterTutorial + "UPDATE shop_item SET forge = 0 WHERE ID = 0;");
        string shown = game.Play(StaffList);
        Assert.Contains("StuffBrief(Clone)/StuffDetail0: Anna", shown);
        Assert.Contains("StuffBrief(Clone)/StuffDetail5: " + AF.MC.GetString(92), shown);
        shown = game.Play("click StuffBrief workButton");
        CraftControl forge = AF.UI_s.ShopItemButtons[4].GetComponent<ShopItemButton>().CC;
        Assert.Equal(2, AF.User.ReadInt("shop_item", "forge_user", 0));
        Assert.Equal(2, forge.StuffID);
        Assert.Equal("Staff2(Clone)", forge.stuff.name);
        Assert.Equal(forge.LP.transform.position, forge.stuff.transform.position);
        Assert.Contains("StuffBrief(Clone)/StuffDetail5: Forge", shown);
        Assert.Contains("WorkButton/StuffDetail6: " + AF.MC.GetString(188), shown);
        shown = game.Play("click StuffBrief workButton");
        Assert.False(AF.User.Exist("shop_item", "forge_user", 0));
        Assert.True(forge.stuff == null);
        Assert.Contains("WorkButton/StuffDetail6: " + AF.MC.GetString(189), shown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AWorkerTakenOffStopsTheCraftAndTheQueueWaitsForHerReturn()
    {
        Game game = new Game(ShopTests.AfterTutorial + ShopTests.Crafting);
        game.Play("wait 2", StaffList, "click StuffBrief workButton", "wait 15");
        Assert.False(ShopTests.Table.crafting);
        Assert.Equal(0, AF.User.CountID("gear_storage"));
        Assert.Equal(400, AF.User.ReadInt("CraftingList", "handwork0", 0));
        game.Play("click StuffBrief workButton", "wait 12");
        Assert.Equal(400, AF.User.ReadInt("gear_storage", "gearID", 0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheCardShowsBonusesElementsAndTakesANewName()
    {
        // Iron Sword (Fire 6-9) in the main hand, Silver Ring (STR +5, Fire) and its Wisdom Up (INT +10);
        // Anna beat the Dark Lord at his full strength.
        Game game = new Game(ShopTests.AfterTutorial +
            "INSERT INTO gear_onuse VALUES (10, 401, 5, 4, 10, 16, 5, 6, 9, 2, 80), (14, 750, 31, 4, 1, 5, 5, 0, 3, 2, 120);" +
            "UPDATE stuff SET skill0 = 336 WHERE ID = 2; UPDATE stuff_skill SET stuff2 = 0 WHERE ID = 336;" +
            "UPDATE stuff_enemy SET stuff2 = 1 WHERE ID = 178;");
        string shown = game.Play(StaffList, Detail);
        Assert.Contains("Canvas/Stuff_detail/attribute0: 10 - 16", shown);
        Assert.Contains("Canvas/Stuff_detail/attribute3: 10", shown);
        Assert.Contains("Canvas/Stuff_detail/attribute_added1: +5", shown);
        Assert.Contains("Canvas/Stuff_detail/attribute_added3: +10", shown);
        Assert.Contains("GearButtons4/EquipText4: Fire Minor Strong Silver Ring", shown);
        Assert.Contains("Skills0/SkillButtons0/SkillText0: Wisdom Up", shown);
        // Elements: weapons count as attack, the rest as defence.
        shown = game.Play("click UI_StuffDetail ElementDetailDisplay");
        Assert.Contains("ElementDetail/ElementValue4: 6 - 9", shown);
        Assert.Contains("ElementDetail/ElementValue10: 0 - 3", shown);
        Assert.Contains("ElementButton/button_text: " + AF.MC.GetString(18), shown);
        game.Play("click UI_StuffDetail ElementDetailDisplay");
        Assert.False(DetailCard.ElementDetail.activeSelf);
        Assert.Contains("Canvas/Overall_UI/title: " + AF.MC.GetString(282), game.Play("click UI_StuffDetail SignClicked"));
        // Renaming needs the boss skill Name Tags.
        Assert.Contains("? the input field cannot be used now", game.Play("type Annie"));
        game.Play("click UI_overall Close", "click UI_StuffDetail Close", "click UI_shop ButtonShop", "click ShopUpgradeUI SetTab 1",
            "click Shop_Boss_skills Purchase 5", "click ShopUpgradeUI close", Detail);
        game.Play("type Annie", "click UI_StuffDetail ChangeName");
        Assert.Equal("Annie", AF.User.ReadString("stuff", "Name", 2));
        Assert.Contains("StuffBrief(Clone)/StuffDetail0: Annie", game.Play("click StuffOverview Reset"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AShieldUnseatsATwoHandedSword()
    {
        // The Great Sword in the main hand with its skill Great Weapon; a Wooden Shield in the chest.
        Game game = new Game(ShopTests.AfterTutorial +
            "INSERT INTO gear_onuse VALUES (10, 450, 5, 0, 20, 25, 0, 0, 0, 2, 200);" +
            "UPDATE stuff SET skill0 = 214 WHERE ID = 2; UPDATE stuff_skill SET stuff2 = 0 WHERE ID = 214;" +
            "INSERT INTO gear_storage VALUES (0, 600, 5, 0, 5, 6, 0, 0, 0, 2, 40);");
        string shown = game.Play(StaffList, Detail);
        Assert.Contains("Canvas/Stuff_detail/attribute0: 22 - 27", shown);
        shown = game.Play("click SwitchGearButton#1 button", "click CraftResult ButtonClicked");
        Assert.Equal(600, Worn(1));
        Assert.Null(Worn(0));
        Assert.Equal(450, AF.User.ReadInt("gear_storage", "gearID", 0));
        Assert.False(AF.User.Exist("stuff", "skill0", 2));
        Assert.Contains("GearButtons0/EquipText0: " + AF.MC.GetString(48), shown);
        Assert.Contains("Skills0/SkillButtons0/SkillText0: " + AF.MC.GetString(49), shown);
        // The worn shield's detail; its button only closes it.
        shown = game.Play("click SwitchGearButton#1 displayGearDetail");
        Assert.Contains("CraftResult/Title/titleText: " + AF.MC.GetString(55), shown);
        Assert.Contains("CraftResult/GearATK: DEF 5-6", shown);
        Assert.False(AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().Button1.isActiveAndEnabled);
        Assert.Contains("Canvas/Gear_result [closed]", game.Play("click CraftResult ButtonClicked"));
        shown = game.Play("click SwitchGearButton#1 unequip");
        Assert.Null(Worn(1));
        Assert.Equal(2, AF.User.CountID("gear_storage"));
        Assert.Contains("GearButtons1/EquipText1: " + AF.MC.GetString(48), shown);
        // No headgear in the chest.
        Assert.Contains("Canvas/Overall_UI/main: " + AF.MC.GetString(64), game.Play("click SwitchGearButton#3 button"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void HandSkillsDecideWhatTheHandsHold()
    {
        // Two-handed mastery (202) and Shield Bash (204) set, Power Strike (1) mastered without its
        // sword; a Wooden Shield, the Great Sword and an Iron Shield in the chest.
        Game game = new Game(ShopTests.AfterTutorial +
            "UPDATE stuff SET skillLock = 3, skill0 = 202, skill1 = 204, skill2 = 1 WHERE ID = 2;" +
            "INSERT INTO stuff_skill (ID, stuff2) VALUES (202, 999); UPDATE stuff_skill SET stuff2 = 999 WHERE ID IN (1, 204);" +
            "INSERT INTO gear_storage VALUES (0, 600, 5, 0, 5, 6, 0, 0, 0, 2, 40), (1, 450, 5, 0, 20, 25, 0, 0, 0, 2, 200)," +
            " (2, 601, 5, 0, 12, 13, 0, 0, 0, 2, 100);");
        game.Play(StaffList, Detail);
        UI_shop ui = AF.UI_s;
        // With 202 a two-handed sword leaves the off-hand shield in place; mastered skills stay.
        ui.EquipGear(2, 0, 1);
        ui.EquipGear(2, 0, 0);
        Assert.Equal(450, Worn(0));
        Assert.Equal(600, Worn(1));
        Assert.Equal(1, AF.User.ReadInt("stuff", "skill2", 2));
        // Taking 202 off drops the off hand beside the two-handed sword.
        ui.UnEquipSkill(0, 2);
        Assert.Null(Worn(1));
        Assert.False(AF.User.Exist("stuff", "skill0", 2));
        // With 204 the main hand holds a shield; equipping it, or beside it, moves tutorial step 7
        // on. Taking 204 off drops it.
        AF.User.WriteInt("user_data", "tutorial", 0, 7);
        ui.EquipGear(2, 0, 0);
        Assert.Equal(601, Worn(0));
        Assert.Equal(8, AF.User.ReadInt("user_data", "tutorial", 0));
        AF.User.WriteInt("user_data", "tutorial", 0, 7);
        ui.EquipGear(2, 0, 1);
        Assert.Equal(8, AF.User.ReadInt("user_data", "tutorial", 0));
        ui.UnEquipSkill(1, 2);
        Assert.Null(Worn(0));
        // With the storage full nothing comes off.
        AF.User.WriteInt("user_data", "storage", 0, AF.User.CountID("gear_storage"));
        ui.UnEquipGear(2, 1);
        Assert.Equal(600, Worn(1));
        Assert.Equal(AF.MC.GetString(102), AF.MC.Overall_UI.GetComponent<UI_overall>().main.text);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SkillsAreChosenViewedAndTakenOff()
    {
        // Iron Sword (Dual Wield, 10 of 40) and Wooden Shield (Shield Guard) worn; Power Strike mastered.
        Game game = new Game(ShopTests.AfterTutorial +
            "INSERT INTO gear_onuse VALUES (10, 401, 5, 0, 10, 16, 0, 0, 0, 2, 80), (11, 600, 5, 0, 5, 6, 0, 0, 0, 2, 40);" +
            "UPDATE stuff_skill SET stuff2 = 999 WHERE ID = 1; UPDATE stuff_skill SET stuff2 = 10 WHERE ID = 201;" +
            "UPDATE stuff_skill SET stuff2 = 0 WHERE ID = 252;");
        game.Play(StaffList, Detail);
        string shown = game.Play("click SwitchSkillButton#0 Click");
        Assert.Contains("Canvas/Skill_UI/Buttons0/Text: Combat [off]", shown);
        Assert.Contains("Canvas/Skill_UI/Buttons1/Text: Special", shown);
        Assert.Contains("skillDisplay/skillExp: " + AF.MC.GetString(28), shown);
        shown = game.Play("click UI_Skill ChangeSkill");
        Assert.Equal(1, AF.User.ReadInt("stuff", "skill0", 2));
        Assert.Contains("Skills0/SkillButtons0/SkillText0: Power Strike", shown);
        shown = game.Play("click SwitchSkillButton#1 Click", "click SkillTabButton#1 Click");
        Assert.Contains("skillDisplay/skillExp: EXP 10 / 40", shown);
        game.Play("click DisplaySkillButton#1 Click", "click UI_Skill ChangeSkill");
        Assert.Equal(252, AF.User.ReadInt("stuff", "skill1", 2));
        // Power Strike again, in slot 1: it is already set.
        shown = game.Play("click SwitchSkillButton#1 Click", "click UI_Skill ChangeSkill");
        Assert.Contains("Canvas/Overall_UI/main: " + AF.MC.GetString(50), shown);
        Assert.Equal(252, AF.User.ReadInt("stuff", "skill1", 2));
        shown = game.Play("click UI_overall Close", "click UI_Skill Close", "click SwitchSkillButton#0 ShowSkillInfo");
        Assert.Contains("Canvas/Overall_UI/title: Power Strike", shown);
        Assert.Contains(" | " + AF.MC.GetString(28), shown);
        shown = game.Play("click UI_overall Close", "click SwitchSkillButton#0 TakeOffSkill");
        Assert.False(AF.User.Exist("stuff", "skill0", 2));
        Assert.Contains("Skills0/SkillButtons0/SkillText0: " + AF.MC.GetString(49), shown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheBestiaryShowsDropsAndTheHardVersion()
    {
        // Before any enemy is beaten it opens empty.
        string shown = new Game(ShopTests.AfterTutorial).Play("click UI_shop ButtonEnemy");
        Assert.Contains("Canvas/Skill_UI/title: " + AF.MC.GetString(63), shown);
        Assert.Empty(Engine.Exceptions);
        Game game = new Game(ShopTests.AfterTutorial +
            "INSERT INTO EnemyAvailable VALUES (0, 3, 1, 0, 2), (1, 2, 1, 0, 0), (101, 1, 0, 1, 0), (2, 1, 0, 1, 0);");
        shown = game.Play("click UI_shop ButtonEnemy");
        Assert.Contains("Canvas/Skill_UI/Buttons4/Text: Neutral [off]", shown);
        Assert.Contains("Canvas/Skill_UI/Buttons5/Text: Fire", shown);
        Assert.Contains("enemyDisplay/enemy_texts3: Slime Gel", shown);
        Assert.Contains("enemyDisplay/enemy_texts4: ???", shown);
        // The wolf's hard version was beaten: its drops are a button away.
        shown = game.Play("click DisplaySkillButton#1 Click");
        Assert.Contains("enemyDisplay/enemy_texts0: Wolf", shown);
        Assert.Contains("enemyDisplay/HardButton/Text: " + AF.MC.GetString(37), shown);
        shown = game.Play("click UI_Skill HardButtonClick");
        Assert.Contains("enemyDisplay/enemy_texts3: ???", shown);
        Assert.Contains("enemyDisplay/enemy_texts4: Beast Hide", shown);
        Assert.Contains("enemyDisplay/HardButton/Text: " + AF.MC.GetString(35), shown);
        // The fire tab: the fire imp, no hard version.
        shown = game.Play("click SkillTabButton#1 Click");
        Assert.Contains("enemyDisplay/enemy_texts0: Fire Imp", shown);
        Assert.False(AF.UI_s.Skill_UI.GetComponent<UI_Skill>().HardButton.activeSelf);
        game.Play("click UI_Skill Close");
        Assert.False(AF.UI_s.Book_new.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }
}
