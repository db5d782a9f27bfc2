using System.Linq;
using UnityEngine;
using Xunit;

// Crafting, enchanting, station upgrades and move mode through the
// example's shop scene, and the rules they rest on.
public class CraftingTests
{
    // Anna (2), Bruno (3, strong and very lucky at the furnace) and Cleo (4) are hired.
    const string Staff = "UPDATE user_data SET tutorial = 99, money = 1000, storage = 10 WHERE ID = 0;" +
        "INSERT INTO stuff VALUES (2, 'Anna', 100, 0, 10, 0, 12, 0, 8, 0, 10, 0, 10, 0, 2, NULL, NULL, NULL, NULL, NULL)," +
        "(3, 'Bruno', 130, 0, 16, 0, 8, 0, 5, 0, 8000, 0, 1800, 0, 2, NULL, NULL, NULL, NULL, NULL)," +
        "(4, 'Cleo', 90, 0, 6, 0, 10, 0, 16, 0, 8, 0, 12, 0, 2, NULL, NULL, NULL, NULL, NULL);";

    static CraftUIControl UI => AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
    static CraftControl Station(int code) => Object.FindObjectsOfType<CraftControl>().First(c => c.ItemCode == code);
    static int Material(int id) => AF.User.ReadInt("material", "number", id);

    [Fact]
    public void CraftingAtTheForgeAndTheFurnace()
    {
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, furnace, forge, chest, furnace_user, forge_user) VALUES (0, 0, 0, 0, 3, 2);" +
            "INSERT INTO material VALUES (0, 10), (1, 10), (200, 4);");
        string screen = game.Play("click ShopItemButton#4 click", "click DisplayingGearButton DisplayGearDetail");
        // The forge has one tab, swords (code 3), listing the Iron Sword.
        Assert.Equal(3, UI.CraftTab[0].GetComponent<CraftTabOnclick>().GearCode);
        Assert.False(UI.CraftTab[1].activeSelf);
        Assert.Contains("GearInfo0: Iron Sword", screen);
        Assert.Contains("Materials0/MaterialNeed0: 4/2", screen);
        // Clicked again it is queued, twice: its cost and materials are taken each time.
        screen = game.Play("click DisplayingGearButton DisplayGearDetail", "click DisplayingGearButton DisplayGearDetail");
        Assert.Equal(1000 - 2 * AF.fomula.CostCalculate(2, 401), AF.MC.getmoney());
        Assert.Equal(0, Material(200));
        Assert.Equal(8, Material(1));
        Assert.True(UI.CraftingFrame[1].activeSelf);
        Assert.Contains("GearName: Iron Sword", screen);
        // The queued one clicked away gives its materials back.
        game.Play("click CraftingGearOnclick OnMouseDown");
        Assert.False(UI.CraftingFrame[1].activeSelf);
        Assert.Equal(2, Material(200));
        Assert.Equal(9, Material(1));
        // The sword takes 20 s at STR 0; Anna's STR 10 (not her DEX 12) makes it 20 / 1.1 s (5.3 s have passed).
        game.Play("wait 5");
        Assert.InRange(Station(1).craft_rate, 5.25f * 1.1f / 20, 5.35f * 1.1f / 20);
        screen = game.Play("wait 14");
        GearClass sword = new GearClass();
        AF.UI_s.PutDBInGear("gear_storage", 0, ref sword);
        Assert.Equal(401, sword.gearID);
        Assert.Equal(2, sword.crafter);
        Assert.True(sword.price > 0);
        Assert.Contains("Canvas/Info: Anna made " + AF.fomula.GearNameGenerater(sword) + "!", screen);
        // The forge trains STR: one point of experience is a level at STR 10.
        Assert.Equal(11, AF.User.ReadInt("stuff", "STR", 2));
        Assert.Equal(1, AF.User.ReadInt("CraftAvailable", "available", 401));

        // At the furnace Bruno's VIT and luck always give a second ingot and the bonus Steel Ingot.
        // It is made while the furnace's window is open again with no gear chosen.
        screen = game.Play("click CraftUIControl close", "click ShopItemButton#0 click", "click DisplayingGearButton DisplayGearDetail",
            "click DisplayingGearButton DisplayGearDetail", "click CraftUIControl close", "click ShopItemButton#0 click", "wait 1");
        Assert.Equal(8, Material(0));
        Assert.Equal(4, Material(200));
        Assert.Equal(1, Material(201));
        Assert.True(AF.User.Exist("CraftAvailable", "available", 201));
        Assert.Contains("Canvas/Info: Bruno made 2 x Iron Ingot and 1 x Steel Ingot!", screen);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CraftingIsRefusedWhenShortAndHeldWhileTheStorageIsFull()
    {
        // Quick Hands IV halves the sword's 20 s; the storage (room 1) is full.
        Game game = new Game(Staff + "UPDATE user_data SET money = 5, storage = 1, BossSkills1 = 3 WHERE ID = 0;" +
            "INSERT INTO shop_item (ID, forge, chest, forge_user) VALUES (0, 0, 0, 2);" +
            "INSERT INTO material VALUES (1, 1), (200, 2);" +
            "INSERT INTO gear_storage VALUES (0, 400, 0, 0, 5, 6, 0, 0, 0, 2, 30);");
        string screen = game.Play("click ShopItemButton#4 click", "click DisplayingGearButton DisplayGearDetail", "click DisplayingGearButton DisplayGearDetail");
        Assert.Contains("Overall_UI/main: " + AF.MC.GetString(174), screen);
        Assert.Equal(5, AF.MC.getmoney());
        Assert.Equal(2, Material(200));
        AF.MC.setmoney(200);
        screen = game.Play("click UI_overall Close", "click CraftUIControl PutThingIntoCraftList", "click CraftUIControl PutThingIntoCraftList");
        Assert.Contains("Overall_UI/main: " + AF.MC.GetString(46), screen);
        Assert.Equal(200 - AF.fomula.CostCalculate(2, 401), AF.MC.getmoney());
        Assert.False(AF.User.Exist("CraftingList", "forge0", 1));
        // Done in 10 / 1.1 s, the sword waits in the forge's slot (1-1)*4+0 and the queue stays.
        game.Play("wait 9.4");
        Assert.Equal(401, AF.User.ReadInt("gear_temp", "gearID", 0));
        Assert.Equal(1, AF.User.ReadInt("gear_temp", "OnUse", 0));
        Assert.Equal(1, AF.User.CountID("gear_storage"));
        Assert.Equal(401, AF.User.ReadInt("CraftingList", "forge0", 0));
        // A chest upgrade adds room: the sword goes into the storage and the queue moves on.
        game.Play("click UI_shop ButtonShop", "click Shop_item_purchase Purchase 6");
        Assert.Equal(401, AF.User.ReadInt("gear_storage", "gearID", 1));
        Assert.Equal(0, AF.User.ReadInt("gear_temp", "OnUse", 0));
        Assert.False(AF.User.Exist("CraftingList", "forge0", 0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EnchantingAtTheMagicLab()
    {
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, magic, chest, magic_user) VALUES (0, 0, 0, 4);" +
            "INSERT INTO material VALUES (1, 5), (5, 2), (6, 2);" +
            "INSERT INTO gear_storage VALUES (0, 700, 0, 0, 4, 5, 0, 0, 0, 2, 30), (1, 400, 3, 24, 5, 7, 5, 6, 9, 4, 60), (2, 400, 3, 0, 5, 7, 0, 0, 0, 4, 30);");
        // The lab lists the stored gear without magic: rows 0 and 2.
        string screen = game.Play("click ShopItemButton#12 click", "click DisplayingGearButton#0 DisplayGearDetail");
        Assert.Equal(new[] { 0, 2 }, UI.AvailableGearDisplay.Buttons.Select(b => b.GetComponent<DisplayingGearButton>().GearID));
        // The Leather Cap grows LUK.
        Assert.Contains("Grow/GearInfo2: LUK " + AF.MC.GetString(11) + " lv1", screen);
        Assert.Contains("element/display: Metal Essence", screen);
        // The arrows wrap round to the sixth element, then the fifth: Fire, and its materials.
        screen = game.Play("click Element Button_DisplayElement -1", "click Element Button_DisplayElement -1");
        Assert.Contains("element/display: Fire Essence", screen);
        Assert.Contains("Materials2/Material2: Fire Stone", screen);
        game.Play("click CraftUIControl PutThingIntoCraftList");
        // The cap leaves the storage for an enchanting slot above the stations' ones.
        Assert.Equal(1000 - AF.fomula.CostCalculate(4, 0), AF.MC.getmoney());
        Assert.Equal(2, AF.User.CountID("gear_storage"));
        int slot = AF.User.ReadInt("CraftingList", "magic0", 0);
        Assert.True(slot > 15);
        Assert.Equal(700, AF.User.ReadInt("gear_temp", "gearID", slot));
        Assert.Equal(1005, AF.User.ReadInt("gear_temp", "OnUse", slot));
        // The Wooden Sword queued with Fire and clicked away: it is back, and so are the materials.
        game.Play("click DisplayingGearButton#0 DisplayGearDetail", "click Element Button_DisplayElement -1", "click Element Button_DisplayElement -1",
            "click CraftUIControl PutThingIntoCraftList");
        Assert.Equal(0, Material(6));
        Assert.Equal(1, AF.User.CountID("gear_storage"));
        game.Play("click CraftingGearOnclick OnMouseDown");
        Assert.Equal(1, Material(5));
        Assert.Equal(1, Material(6));
        Assert.Equal(5, Material(1));
        Assert.Equal(400, AF.User.ReadInt("gear_storage", "gearID", 1));
        Assert.Equal(0, AF.User.ReadInt("gear_storage", "magic", 1));
        // Fire Essence takes 15 s, at INT 16 15 / 1.16 s.
        screen = game.Play("wait 13.5");
        GearClass gear = new GearClass();
        AF.UI_s.PutDBInGear("gear_storage", 2, ref gear);
        Assert.Equal(700, gear.gearID);
        Assert.Equal(5, gear.magic);
        Assert.True(gear.mATK_max > 0);
        Assert.Equal(4, gear.crafter);
        Assert.Contains("Canvas/Info: Cleo enchanted " + AF.fomula.GearNameGenerater(gear) + "!", screen);
        Assert.Equal(AF.MagicColor[4] / 255f, AF.UI_s.Info.color);
        Assert.Equal(0, AF.User.Max("gear_temp", "OnUse"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnEnchantmentHeldByAFullStorageKeepsTheQueueGoing()
    {
        Game game = new Game(Staff + "UPDATE user_data SET storage = 3 WHERE ID = 0;" +
            "INSERT INTO shop_item (ID, magic, magic_user) VALUES (0, 0, 4);" +
            "INSERT INTO material VALUES (1, 5), (5, 2), (6, 2);" +
            "INSERT INTO gear_storage VALUES (0, 700, 0, 0, 4, 5, 0, 0, 0, 2, 30), (1, 400, 3, 0, 5, 7, 0, 0, 0, 4, 30);");
        // The cap, then the sword, queued with Fire; then the storage fills up.
        game.Play("click ShopItemButton#12 click");
        for (int i = 0; i < 2; i++)
        {
            game.Play("click DisplayingGearButton#0 DisplayGearDetail", "click Element Button_DisplayElement -1",
                "click Element Button_DisplayElement -1", "click CraftUIControl PutThingIntoCraftList");
        }
        foreach (int gearID in new[] { 401, 450, 600 })
        {
            AF.UI_s.PutGearInStorage(new GearClass { gearID = gearID });
        }
        // With no room for it, the sword's enchantment cannot be clicked away.
        game.Play("click CraftingGearOnclick OnMouseDown");
        Assert.True(AF.User.Exist("CraftingList", "magic0", 1));
        // The cap is held, and the sword's enchantment waits until room is made and the cap comes out.
        game.Play("wait 13.5");
        Assert.Equal(700, AF.User.ReadInt("gear_temp", "gearID", 8));
        game.Play("wait 14");
        Assert.False(Station(3).crafting);
        AF.UI_s.DeleteGearInStorage(0);
        AF.UI_s.DeleteGearInStorage(0);
        Assert.Equal(700, AF.User.ReadInt("gear_storage", "gearID", 1));
        game.Play("wait 14");
        Assert.Equal(400, AF.User.ReadInt("gear_storage", "gearID", 2));
        Assert.Equal(5, AF.User.ReadInt("gear_storage", "magic", 2));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnlyTheWaitingEntriesOfTheQueueTakeAClick()
    {
        // Cleo at the furnace: an Iron Ingot in progress, a Steel Ingot waiting behind it.
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, furnace, chest, furnace_user) VALUES (0, 0, 0, 4);" +
            "INSERT INTO material VALUES (0, 2), (200, 2), (6, 1); INSERT INTO CraftAvailable VALUES (201, 0);");
        game.Play("click ShopItemButton#0 click", "click DisplayingGearButton#0 DisplayGearDetail", "click DisplayingGearButton#0 DisplayGearDetail",
            "click DisplayingGearButton#1 DisplayGearDetail", "click DisplayingGearButton#1 DisplayGearDetail");
        Assert.Equal(0, Material(6));
        game.Play("click CraftingGearOnclick OnMouseDown", "wait 12");
        // The Steel Ingot is paid back and the Iron Ingot is made.
        Assert.Equal(1, Material(6));
        Assert.True(Material(200) > 2);
        Assert.False(AF.User.Exist("CraftingList", "furnace0", 0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void UpgradeIsOffOnlyAtTheLastLevel()
    {
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, furnace, forge, chest, furnace_user, forge_user) VALUES (0, 2, 0, 0, 3, 2);");
        UnityEngine.UI.Button upgrade = UI.UpgradeButton.transform.parent.GetComponent<UnityEngine.UI.Button>();
        game.Play("click ShopItemButton#0 click");
        Assert.False(upgrade.interactable);
        game.Play("click CraftUIControl close", "click ShopItemButton#4 click");
        Assert.True(upgrade.interactable);
    }

    [Fact]
    public void UpgradingAStationKeepsItsWorker()
    {
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, handwork, chest, handwork_user) VALUES (0, 0, 0, 4);" +
            "INSERT INTO material VALUES (0, 5), (1, 9), (5, 0);");
        CraftControl table = Station(2);
        string screen = game.Play("click ShopItemButton#8 click", "click CraftUIControl ShowShopItemUpgradeUI");
        Assert.Contains("Upgrades0/Texts0: Sturdy Table", screen);
        Assert.Contains("Upgrades0/Texts4: Magic Crystal 0/1", screen);
        Assert.Contains("Upgrades0/Texts5: 300", screen);
        // Short of the Magic Crystal: refused, nothing spent.
        game.Play("click ShopItemUpgrade_button click");
        Assert.Equal(0, AF.User.ReadInt("shop_item", "handwork", 0));
        Assert.Equal(1000, AF.MC.getmoney());
        AF.MC.ChangeValue("material", "number", 5, 1);
        game.Play("click ShopItemUpgrade_button click");
        Assert.Equal(1, AF.User.ReadInt("shop_item", "handwork", 0));
        Assert.Equal(700, AF.MC.getmoney());
        Assert.Equal(4, Material(1));
        Assert.Equal(0, Material(0));
        Assert.Equal(0, Material(5));
        // The table is replaced by the level 1 prefab, and Cleo works at it.
        CraftControl sturdy = Station(2);
        Assert.True(table == null);
        Assert.Equal("handwork1(Clone)", sturdy.name);
        Assert.Equal(4, sturdy.StuffID);
        Assert.Equal(sturdy.gameObject, sturdy.stuff.GetComponent<StuffDrag>().Onuse);
        screen = game.Play("click CraftUIControl close", "click ShopItemButton#8 click");
        Assert.Contains("Craft_UI/text_title: Sturdy Table", screen);
        Assert.Contains("Craft_stuff/StuffName: Cleo", screen);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MovingAWorkerInMoveMode()
    {
        // Tutorial step 6: a horse is bought, Anna makes a Wooden Sword at the work table.
        Game game = new Game(Staff + "UPDATE user_data SET tutorial = 6 WHERE ID = 0;" +
            "INSERT INTO shop_item (ID, handwork, horse, chest, handwork_user) VALUES (0, 0, 0, 0, 2);" +
            "UPDATE CraftingList SET handwork0 = 400 WHERE ID = 0;");
        CraftControl table = Station(2), horse = Station(4);
        StuffDrag anna = table.stuff.GetComponent<StuffDrag>();
        Assert.True(table.crafting);
        // Outside move mode she does not move; in it, dropped on nothing she goes back.
        game.Play("mouse StuffDrag#0 0 0");
        Assert.Equal(table.LP.transform.position, anna.transform.position);
        game.Play("click UI_shop DragModeStart", "mouse StuffDrag#0 0 0");
        Assert.Equal(table.LP.transform.position, anna.transform.position);
        // Move mode cannot end before the horse has a worker.
        game.Play("click UI_shop DragModeStart");
        Assert.True(AF.Dragable);
        game.Play("mouse StuffDrag#0 CraftControl#1");
        Assert.Equal(horse.LP.transform.position, anna.transform.position);
        Assert.Equal(anna.gameObject, horse.stuff);
        Assert.Equal(2, horse.StuffID);
        Assert.True(table.stuff == null);
        Assert.False(table.crafting);
        Assert.False(AF.User.Exist("shop_item", "handwork_user", 0));
        Assert.Equal(2, AF.User.ReadInt("shop_item", "horse_user", 0));
        string screen = game.Play("click UI_shop DragModeStart");
        Assert.False(AF.Dragable);
        Assert.Equal(7, AF.User.ReadInt("user_data", "tutorial", 0));
        Assert.Contains(AF.Sys.ReadString("tutorial", "English", 15), screen);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheQueueTheTempSlotsAndTheRecipeCheck()
    {
        // A work table without a worker and a queue of three.
        Game game = new Game(Staff + "INSERT INTO shop_item (ID, handwork, chest) VALUES (0, 0, 0);" +
            "UPDATE CraftingList SET handwork0 = 400 + ID * 100 WHERE ID < 3;" +
            "INSERT INTO material VALUES (200, 2), (1, 0);");
        CraftControl table = Station(2);
        System.Func<string> queue = () => string.Join(",", Enumerable.Range(0, 4).Select(i =>
            AF.User.Exist("CraftingList", "handwork0", i) ? AF.User.ReadInt("CraftingList", "handwork0", i).ToString() : "-"));
        table.Reorder_CraftList();
        Assert.Equal("500,600,-,-", queue());
        AF.MC.DeleteAndReorder("CraftingList", "handwork0", 0);
        Assert.Equal("600,-,-,-", queue());
        AF.MC.DeleteAndReorder("CraftingList", "handwork0", 3);
        Assert.Equal("600,-,-,-", queue());

        // A station's holding slot is (ItemCode-1)*4+ItemID: magic lab 2 holds in row 10, furnace 1 in -3.
        AF.UI_s.PutGearInTemp(new GearClass { gearID = 401, price = 80 }, 2, 3);
        AF.UI_s.PutGearInTemp(new GearClass { gearID = 200 }, 1, 0);
        Assert.Equal(401, AF.User.ReadInt("gear_temp", "gearID", 10));
        Assert.Equal(200, AF.User.ReadInt("gear_temp", "gearID", -3));
        Assert.True(AF.UI_s.CheckGearInTemp(2, 3));
        Assert.False(AF.UI_s.CheckGearInTemp(2, 2));
        // A held slot is not overwritten; emptied, its gear goes into the storage.
        AF.UI_s.PutGearInTemp(new GearClass { gearID = 400 }, 2, 3);
        AF.UI_s.PutTempInStorage(2, 3);
        Assert.Equal(401, AF.User.ReadInt("gear_storage", "gearID", 0));
        Assert.Equal(80, AF.User.ReadInt("gear_storage", "price", 0));
        Assert.False(AF.UI_s.CheckGearInTemp(2, 3));

        // The Iron Sword needs 2 Iron Ingots and 1 Wood; Iron Ore has no recipe.
        Assert.False(AF.MC.CheckCraftAvailable(401));
        AF.MC.ChangeValue("material", "number", 1, 1);
        Assert.True(AF.MC.CheckCraftAvailable(401));
        AF.MC.ChangeValue("material", "number", 200, -1);
        Assert.False(AF.MC.CheckCraftAvailable(401));
        Assert.True(AF.MC.CheckCraftAvailable(0));
        Assert.Empty(Engine.Exceptions);
    }
}
