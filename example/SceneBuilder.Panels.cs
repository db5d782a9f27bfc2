// The example host's scenes, part three: the shop's canvas, that is the main buttons and every panel of
// UI_shop and MainControl with the fields their scripts read. Panels start hidden; the game opens them.
// A comment after a button names the method that the Unity button called (the host's "click" command).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilder
{
    /// <summary>
    /// Fills UI_shop's fields for the always-present controls: the money and info labels, the
    /// bottom row of main buttons at y = -145 (x from -200 in steps of 40, then Move at 0), their
    /// "new" badges, the station buttons and the objects the shop copies at run time.
    /// </summary>
    static void BuildMainButtons(UI_shop ui, Transform canvas, Transform prefabs)
    {
        // Money and Info start empty, so the host prints nothing for them until the game writes a
        // text, because a blank Text is not on screen.
        ui.money = Label("money", canvas, "", 170, 145);
        ui.Info = Label("Info", canvas, "", 60, -130);
        Button stuff = Btn("StuffButton", canvas, "Staff", -200, -145);        // UI_shop.ButtonStuff
        Button book = Btn("BookButton", canvas, "Book", -160, -145);           // UI_shop.ButtonEnemy
        Button shop = Btn("ShopButton", canvas, "Shop", -120, -145);           // UI_shop.ButtonShop
        Button mission = Btn("MissionButton", canvas, "Missions", -80, -145);  // UI_shop.ButtonMission
        Button adventure = Btn("AdvantureButton", canvas, "Adventure", -40, -145); // UI_shop.GotoAdvanture
        // Each badge is a child of its button, so the host prints it under the button's path, for
        // example "StuffButton/Stuff_new".
        ui.Stuff_new = Badge("Stuff_new", stuff.transform);
        ui.Book_new = Badge("Book_new", book.transform);
        ui.Shop_new = Badge("Shop_new", shop.transform);
        ui.Mission_new = Badge("Mission_new", mission.transform);
        ui.Advanture_new = Inactive(Badge("Advanture_new", adventure.transform));   // UI_shop.Start hides the others, not this one
        ui.AdvButton = adventure;
        // Seven objects, built inline or reused from above: the Pause button, the money bar and
        // the five main buttons; the Move button and the badges are not among them.
        ui.MyGameobjects = new List<GameObject>
        {
            Btn("PurseButton", canvas, "Pause", 220, 145).gameObject,              // UI_shop.ButtonPurse
            Img("MoneyBar", canvas).gameObject,
            stuff.gameObject, book.gameObject, shop.gameObject, mission.gameObject, adventure.gameObject
        };
        // Move sits at x = 0 in the same row, one step right of Adventure at -40.
        Button move = Btn("button_move", canvas, "Move", 0, -145);               // UI_shop.DragModeStart
        ui.button_move = move.gameObject;
        ui.moveSprite = Img("moveSprite", move.transform);
        ui.Move_new = Badge("Move_new", move.transform);
        ui.movesIcon = Sprites("moves", 2);

        // ShopItemButton.click over each station and chest (ItemCode*4 + slot), placed by ShopItemGenerator;
        // 24 is over the boss (UI_shop.ShowBossClicked), 25 follows the pet (UI_shop.PetOnClick), 26 is
        // the clock (UI_shop.ShowClock).
        ui.ShopItemButtons = Many(28, i =>
        {
            // A Btn with only a name and a parent gets no caption here; the ShopItemButton's ID
            // equals its index in the list, so ShopItemButtons24 has ID 24.
            Button button = Btn("ShopItemButtons" + i, canvas);
            button.gameObject.AddComponent<ShopItemButton>().ID = i;
            return button;
        });
        // Only buttons 24 and 26 get a fixed place here; (120, 82) and (200, 130) both lie inside
        // the host's 480 x 320 screen, whose half-sizes are 240 and 160.
        ui.ShopItemButtons[24].transform.position = new Vector3(120, 82, 0);
        ui.ShopItemButtons[26].transform.position = new Vector3(200, 130, 0);

        // Everything parented to prefabs is a template that the UI_shop fields point at, not part
        // of the canvas.
        GameObject coin = Spr("PetCoin", prefabs).gameObject;
        coin.AddComponent<AudioSource>();
        ui.PetCoin = coin;
        ui.Clock = Label("Clock", prefabs).gameObject;
        // The clock template and the item-plus template both carry Self_moveup.
        ui.Clock.AddComponent<Self_moveup>();
        ui.ItemPlusPrefab = Label("ItemPlus", prefabs).gameObject;
        ui.ItemPlusPrefab.AddComponent<Self_moveup>();
        Outlined("Sprite", ui.ItemPlusPrefab.transform);
        ui.line_prefab = Obj("line", prefabs);
        // Starts empty, holding no line objects.
        ui.lines = new List<GameObject>();
    }

    /// <summary>
    /// Builds each panel under the canvas and wires it into UI_shop or MainControl; every panel is
    /// left inactive, and the tutor and the general message window come last.
    /// </summary>
    static void BuildPanels(UI_shop ui, MainControl mc, Transform canvas, Transform prefabs)
    {
        BuildCraftUI(ui, canvas, prefabs);
        BuildShopItemUpgrade(ui, canvas);
        BuildStuffOverview(ui, canvas, prefabs);
        BuildStuffDetail(ui, canvas);
        BuildGearResult(ui, canvas, prefabs);
        BuildSkillUI(ui, canvas, prefabs);
        BuildShopUpgradeUI(ui, canvas);
        BuildMissionUI(ui, canvas, prefabs);
        BuildPurse(ui, canvas);
        BuildAdventurePage(ui, canvas, prefabs);

        GameObject tutor = Obj("Tutor_UI", canvas, 0, 60);
        mc.Tutor = tutor.AddComponent<TutorUI>();
        // One Label is stored twice, as the tutor's T and as UI_shop.Tutor_UI_text, so both refer
        // to the same Text.
        mc.Tutor.T = ui.Tutor_UI_text = Label("Tutor_UI_text", tutor.transform);
        // The host's click turns the word "-1" (or "1") into ResetTutor's parameter type with the
        // invariant culture before calling it.
        mc.Tutor.leftB = Btn("leftB", tutor.transform);                         // TutorUI.ResetTutor -1
        mc.Tutor.rightB = Btn("rightB", tutor.transform);                       // TutorUI.ResetTutor 1
        // Deactivated only after its TutorUI and children are set up, so the component's fields
        // are filled even while the object is hidden.
        ui.Tutor_UI = Inactive(tutor);

        GameObject window = Obj("Overall_UI", canvas);
        UI_overall overall = window.AddComponent<UI_overall>();
        overall.title = Label("title", window.transform);
        overall.main = Label("main", window.transform);
        // ButtonText gives back a Text, which is stored in the window's button field.
        overall.button = ButtonText("Button", "button", window.transform);       // UI_overall.Close
        mc.Overall_UI = Inactive(window);
    }

    // CraftUIControl: the station's window, crafting (codes 0..3) or the adventure board (code 4).
    static void BuildCraftUI(UI_shop ui, Transform canvas, Transform prefabs)
    {
        // One window serves both modes: the child groups CraftUIthings and AdvantureUIthings hold
        // each mode's controls, and Craft_stuff shows the worker in both.
        GameObject panel = Obj("Craft_UI", canvas);
        Transform p = panel.transform;
        CraftUIControl craft = panel.AddComponent<CraftUIControl>();
        craft.text_title = Label("text_title", p);
        craft.Shop_item = Spr("Shop_item", p);
        craft.UpgradeButton = ButtonText("Upgrade", "UpgradeButton", p);         // ShowShopItemUpgradeUI
        craft.Bar = Img("Bar", p);
        Btn("Close", p);                                                        // close

        // The worker, shown in both modes.
        Transform s = (ui.Craft_stuff = Obj("Craft_stuff", p)).transform;
        craft.CraftStuff = Spr("CraftStuff", s);
        craft.StuffName = Label("StuffName", s);
        // The five attribute labels are ordered by index, Attribute0 to Attribute4, all under the
        // worker group.
        craft.Attribute = Many(5, i => Label("Attribute" + i, s));
        craft.Cost = Label("Cost", s);
        craft.StuffDetail = ButtonText("StuffDetailButton", "StuffDetail", s);   // Button_StuffDetail
        craft.Raise = Img("Raise", s);
        craft.StuffExplain = Label("StuffExplain", s);
        craft.Signs = Many(6, i => Btn("Signs" + i, s).gameObject);             // ShowSignTutor i

        // Crafting: the queue, the tabs, the gear list and the chosen gear.
        Transform c = (craft.CraftUIthings = Obj("CraftUIthings", p)).transform;
        // Nine frames, indices 0 to 8; each gets its own CraftingGear image, and since those share
        // one name under different parents, their paths need no "[n]".
        craft.CraftingFrame = Many(9, i => Obj("CraftingFrame" + i, c));        // CraftingGearOnclick.OnMouseDown (1..8)
        craft.CraftingGear = Many(9, i => Outlined("CraftingGear", craft.CraftingFrame[i].transform));
        // Frame 0 is the craft in progress: only the waiting entries take a click.
        for (int i = 1; i < 9; i++)
        {
            // MyID matches the frame's index, so CraftingFrame3 reports 3.
            craft.CraftingFrame[i].AddComponent<CraftingGearOnclick>().MyID = i;
        }
        craft.GearName = Label("GearName", c);
        // Twelve tabs, each with a sprite child and a CraftTabOnclick whose Order is its index, 0
        // to 11.
        craft.CraftTab = Many(12, i => Btn("CraftTab" + i, c).gameObject);     // CraftTabOnclick.Onclick
        craft.CraftTab_sprite = Many(12, i => Spr("CraftTab_sprite", craft.CraftTab[i].transform));
        for (int i = 0; i < 12; i++)
        {
            craft.CraftTab[i].AddComponent<CraftTabOnclick>().Order = i;
        }
        // The gear list starts with no rows: Buttons is an empty list and prefab is the row
        // template under prefabs.
        DisplayAvailableGear list = Obj("AvailableGearDisplay", c).AddComponent<DisplayAvailableGear>();
        list.prefab = GearButtonPrefab(prefabs);
        list.Buttons = new List<GameObject>();
        // The list's scrollbar is created under the crafting group, not under the list object.
        list.Scrollbar = ScrollbarObj(c);
        craft.AvailableGearDisplay = list;

        Transform g = (ui.Craft_gear = Obj("Craft_gear", c)).transform;
        craft.GearSprite = Spr("GearSprite", g);
        Transform grow = Obj("Grow", g).transform;
        Transform skill = Btn("SkillRow", g).transform;                          // ShowSkillInfo
        // The list's order is what the script indexes: 0, 1 and 4 to 6 sit directly in Craft_gear,
        // 2 is inside Grow and 3 is inside the clickable SkillRow.
        craft.GearInfo = new List<Text>
        {
            Label("GearInfo0", g), Label("GearInfo1", g), Label("GearInfo2", grow), Label("GearInfo3", skill),
            Label("GearInfo4", g), Label("GearInfo5", g), Label("GearInfo6", g)
        };
        craft.SkillImage = Img("SkillImage", skill);
        // Three material rows; row i holds MaterialDis i, Material i and MaterialNeed i, so each
        // index of the three lists refers to the same row.
        List<Transform> rows = Many(3, i => Obj("Materials" + i, g).transform);
        craft.MaterialDis = Many(3, i => Spr("MaterialDis" + i, rows[i]));
        craft.Material = Many(3, i => Label("Material" + i, rows[i]));
        craft.MaterialNeed = Many(3, i => Label("MaterialNeed" + i, rows[i]));
        craft.CraftButton = Btn("CraftButton", g).gameObject;                    // PutThingIntoCraftList
        Label("Text", craft.CraftButton.transform);
        craft.element = Obj("element", g);
        // The Element component's display Text is a child of the element object, next to its
        // Previous and Next buttons.
        craft.element.AddComponent<Element>().display = Label("display", craft.element.transform);
        Btn("Previous", craft.element.transform);                               // Element.Button_DisplayElement -1
        Btn("Next", craft.element.transform);                                   // Element.Button_DisplayElement 1

        // The adventure board: state, the adventures by code, the assist item and the chosen adventure.
        Transform a = (craft.AdvantureUIthings = Obj("AdvantureUIthings", p)).transform;
        Text state = Label("Advanture_text0", a);
        Text progress = Label("Advanture_text1", a);
        // The lambda returns the Image it has just stored in pic.MyImage, so the list gets the
        // same eight images as the pictures, in code order 0 to 7.
        craft.Advanture_display = Many(8, i =>
        {
            Button code = Btn("AdvantureCode" + i, a);                          // Button_AdvantureDetail i
            SelfDisplayAdvanturePic pic = code.gameObject.AddComponent<SelfDisplayAdvanturePic>();
            pic.AdvCode = i;
            // The sprite names are built from the code, for example "adventure3_" for code 3.
            pic.BGs = Sprites("adventure" + i + "_", 2);
            pic.Lock = Sprite.Create("lock");
            return pic.MyImage = Img("Advanture_display" + i, code.transform);
        });
        Button assist = Btn("AssistItem", a);                                    // ButtonAdvantureAssistItem
        // Appended after the eight adventure images, the assist item's image becomes index 8 of
        // the same list.
        craft.Advanture_display.Add(Img("Advanture_display8", assist.transform));
        Text assistName = Label("Advanture_text5", assist.transform);
        Btn("TakeOff", a);                                                      // ButtonAdvantureAssistItemTakeOff
        Transform f = (ui.Craft_Advanture = Obj("Craft_Advanture", a)).transform;
        Text name = Label("Advanture_text2", f);
        Text choice = ButtonText("Choice", "Advanture_text3", f);               // ButtonAdvantureChoice
        Text depart = ButtonText("Depart", "Advanture_text4", f);               // GotoAdvanture
        // Created out of order, the texts are listed so that each index matches its object's name:
        // Advanture_text0 to Advanture_text5 land at indices 0 to 5.
        craft.Advanture_text = new List<Text> { state, progress, name, choice, depart, assistName };
        craft.NewAvailebleAdvanture = Badge("NewAvailebleAdvanture", f);
        // Seven enemy slots and fourteen material slots; the flag passed on sets each slot's
        // ID.enemy to true or false.
        craft.Advanture_enemy = Many(7, i => Slot("EnemySlot" + i, "Advanture_enemy" + i, f, true));
        craft.Advanture_material = Many(14, i => Slot("MaterialSlot" + i, "Advanture_material" + i, f, false));
        ui.Craft_UI = Inactive(panel);
    }

    // A seen-or-unknown slot of the adventure board: its ID shows the enemy or item (ID.ShowDetail).
    static Image Slot(string name, string imageName, Transform parent, bool enemy)
    {
        // Slot returns the image inside the button, while the ID component sits on the button
        // itself.
        Button slot = Btn(name, parent);
        slot.gameObject.AddComponent<ID>().enemy = enemy;
        return Img(imageName, slot.transform);
    }

    // ShopItemUpgrade: the next levels of the open station, three texts sets of six and image sets of four.
    static void BuildShopItemUpgrade(UI_shop ui, Transform canvas)
    {
        GameObject panel = Obj("ShopItemUpgrade", canvas);
        ShopItemUpgrade upgrade = panel.AddComponent<ShopItemUpgrade>();
        // Three upgrade groups, each with one sprite and one Upgrade button.
        upgrade.Upgrades = Many(3, i => Obj("Upgrades" + i, panel.transform));
        upgrade.Sprites = Many(3, i => Spr("Sprites" + i, upgrade.Upgrades[i].transform));
        // k / 6 spreads eighteen texts six to a group: Texts13 gives 13 / 6 = 2, so it lands in
        // Upgrades2.
        upgrade.Texts = Many(18, k => Label("Texts" + k, upgrade.Upgrades[k / 6].transform));
        // k / 4 spreads twelve images four to a group: Images9 gives 9 / 4 = 2, in Upgrades2.
        upgrade.Images = Many(12, k => Img("Images" + k, upgrade.Upgrades[k / 4].transform));
        upgrade.Buttons = Many(3, i =>
        {
            Button button = Btn("Buttons" + i, upgrade.Upgrades[i].transform, "Upgrade"); // ShopItemUpgrade_button.click
            // Levels count from 1: Buttons0 is level 1, Buttons2 is level 3.
            button.gameObject.AddComponent<ShopItemUpgrade_button>().level = i + 1;
            return button;
        });
        Btn("Close", panel.transform);                                          // Close
        ui.ShopItemUpgrade = Inactive(panel);
    }

    // StuffOverview: the staff list (DisplayStuffs, its rows are StuffBrief).
    static void BuildStuffOverview(UI_shop ui, Transform canvas, Transform prefabs)
    {
        GameObject panel = Obj("Stuff_Overview", canvas);
        // The list is its own display area and starts with no rows; StuffOverview reaches it
        // through DS.
        DisplayStuffs list = Obj("DisplayStuffs", panel.transform).AddComponent<DisplayStuffs>();
        list.Prefab_StuffBrief = StuffBriefPrefab(prefabs);
        list.Scrollbar = ScrollbarObj(panel.transform);
        list.DisplayArea = list.gameObject;
        list.Prefabs = new List<GameObject>();
        panel.AddComponent<StuffOverview>().DS = list;
        Btn("Close", panel.transform);                                          // StuffOverview.close
        ui.Stuff_Overview = Inactive(panel);
    }

    // UI_StuffDetail: the staff card with its gear slots (SwitchGearButton) and skill slots (SwitchSkillButton).
    static void BuildStuffDetail(UI_shop ui, Transform canvas)
    {
        GameObject panel = Obj("Stuff_detail", canvas);
        Transform p = panel.transform;
        UI_StuffDetail card = panel.AddComponent<UI_StuffDetail>();
        card.stuff_dis = Img("stuff_dis", p);
        // Eight attribute labels, but only six added values and six experience bars.
        card.attribute = Many(8, i => Label("attribute" + i, p));
        card.attribute_added = Many(6, i => Label("attribute_added" + i, p));
        card.attribute_exp = Many(6, i => Img("attribute_exp" + i, p));
        card.GearButtons = Many(5, i => Btn("GearButtons" + i, p));            // SwitchGearButton.button, unequip, displayGearDetail
        card.EquipImage = Many(5, i => Outlined("EquipImage" + i, card.GearButtons[i].transform));
        card.EquipText = Many(5, i => Label("EquipText" + i, card.GearButtons[i].transform));
        card.Skills = Many(5, i => Obj("Skills" + i, p));
        card.SkillButtons = Many(5, i => Btn("SkillButtons" + i, card.Skills[i].transform)); // SwitchSkillButton.Click, TakeOffSkill, ShowSkillInfo
        card.SkillImage = Many(5, i => Img("SkillImage" + i, card.SkillButtons[i].transform));
        card.SkillText = Many(5, i => Label("SkillText" + i, card.SkillButtons[i].transform));
        // Each gear button's code and each skill button's SkillPosition equals its slot index, 0
        // to 4.
        for (int i = 0; i < 5; i++)
        {
            card.GearButtons[i].gameObject.AddComponent<SwitchGearButton>().code = i;
            card.SkillButtons[i].gameObject.AddComponent<SwitchSkillButton>().SkillPosition = i;
        }
        card.ElementDetail = Obj("ElementDetail", p);
        // Twelve name and value pairs, ElementText i beside ElementValue i.
        card.ElementText = Many(12, i => Label("ElementText" + i, card.ElementDetail.transform));
        card.ElementValue = Many(12, i => Label("ElementValue" + i, card.ElementDetail.transform));
        card.button_text = ButtonText("ElementButton", "button_text", p);        // ElementDetailDisplay
        card.LittleSign = Img("LittleSign", p).gameObject;
        // The host's type command writes into the first active InputField it finds and refuses one
        // whose interactable flag is off, so this card has to be open first.
        card.Inputf = Obj("Inputf", p).AddComponent<InputField>();               // type, then ChangeName
        // The field's image, placeholder and text component are all filled in here on the field's
        // own object and its children.
        card.Inputf.image = card.Inputf.gameObject.AddComponent<Image>();
        card.Inputf.placeholder = Label("Placeholder", card.Inputf.transform);
        card.Inputf.textComponent = Label("Text", card.Inputf.transform);
        card.Sign = Btn("Sign", p).gameObject;                                   // SignClicked
        Btn("Close", p);                                                        // Close
        ui.Stuff_detail = Inactive(panel);
    }

    // Gear_result: the storage (DisplayStorage) and the detail of one item (CraftResult) over a Background.
    static void BuildGearResult(UI_shop ui, Transform canvas, Transform prefabs)
    {
        GameObject panel = Obj("Gear_result", canvas);
        Transform p = panel.transform;
        // White at zero alpha, so the background draws nothing over the storage.
        Img("Background", p).color = new Color(1, 1, 1, 0);
        GameObject storage = Obj("Storage", p);
        DisplayStorage list = Obj("DisplayStorage", storage.transform).AddComponent<DisplayStorage>();
        list.prefab = StorageButtonPrefab(prefabs);
        list.Buttons = new List<GameObject>();
        list.Scrollbar = ScrollbarObj(storage.transform);

        GameObject result = Obj("CraftResult", p);
        Transform r = result.transform;
        CraftResult detail = result.AddComponent<CraftResult>();
        // The detail window refers to the same DisplayStorage that the storage group shows.
        detail.DS = list;
        detail.Display = Outlined("Display", r);
        detail.titleText = Label("titleText", Obj("Title", r).transform);
        detail.hand = Label("hand", r);
        detail.GearName = Label("GearName", r);
        detail.GearATK = Label("GearATK", r);
        detail.GearMATK = Label("GearMATK", r);
        detail.Grow = Label("Grow", Obj("GrowRow", r).transform);
        Transform skill = Btn("SkillRow", r).transform;                          // ShowSkillInfo
        detail.Skill = Label("Skill", skill);
        detail.SkillSprite = Img("SkillSprite", skill);
        detail.Detail = Label("Detail", r);
        detail.Price = Label("Price", r);
        detail.Crafter = Label("Crafter", r);
        detail.Button = ButtonText("FirstButton", "Button", r);                  // ButtonClicked
        detail.Button1 = ButtonText("SecondButton", "Button1", r);               // SecondButtonClicked
        detail.SkillExp = Label("SkillExp", r);
        Btn("Close", r);                                                        // Close
        // UI_shop gets the storage group itself, not its DisplayStorage component.
        ui.Storage = storage;
        ui.Gear_result = Inactive(panel);
    }

    // UI_Skill: the skill picker of a staff, or the bestiary (enemy); tabs 0..3 skill groups, 4..10 elements.
    static void BuildSkillUI(UI_shop ui, Transform canvas, Transform prefabs)
    {
        GameObject panel = Obj("Skill_UI", canvas);
        Transform p = panel.transform;
        UI_Skill skills = panel.AddComponent<UI_Skill>();
        skills.title = Label("title", p);
        // Eleven tabs, each with a SkillTabButton whose TabID is its index and a "Text" label
        // child.
        skills.Buttons = Many(11, i =>
        {
            Button tab = Btn("Buttons" + i, p);                                 // SkillTabButton.Click
            tab.gameObject.AddComponent<SkillTabButton>().TabID = i;
            Label("Text", tab.transform);
            return tab.gameObject;
        });
        DisplaySkills list = Obj("DS", p).AddComponent<DisplaySkills>();
        list.prefab = SkillButtonPrefab(prefabs);
        list.Buttons = new List<GameObject>();
        list.Scrollbar = ScrollbarObj(p);
        skills.DS = list;
        // The skill view and the enemy view are sibling groups in one panel, with one list and one
        // Close button between them.
        Transform s = (skills.skillDisplay = Obj("skillDisplay", p)).transform;
        skills.skillName = Label("skillName", s);
        skills.skillCode = Label("skillCode", s);
        skills.skillDetail = Label("skillDetail", s);
        skills.skillImage = Img("skillImage", s);
        skills.skillExp = Label("skillExp", s);
        Btn("ChangeSkill", s, "Use");                                           // ChangeSkill
        Transform e = (skills.enemyDisplay = Obj("enemyDisplay", p)).transform;
        skills.enemy_texts = Many(6, i => Label("enemy_texts" + i, e));
        skills.enemy_images = Many(4, i => Img("enemy_images" + i, e));
        skills.HardButton = Btn("HardButton", e).gameObject;                    // HardButtonClick
        Label("Text", skills.HardButton.transform);
        Btn("Close", p);                                                        // Close
        ui.Skill_UI = Inactive(panel);
    }

    // ShopUpgradeUI: three tabs of frames, tools and chests to buy, boss skills, decorations.
    static void BuildShopUpgradeUI(UI_shop ui, Transform canvas)
    {
        GameObject panel = Obj("ShopUpgradeUI", canvas);
        Transform p = panel.transform;
        ShopUpgradeUI shop = panel.AddComponent<ShopUpgradeUI>();
        // The tab order (0 tools, 1 boss skills, 2 decoration) is the index that SetTab takes and
        // matches the order of Frames below.
        shop.tabs = new List<Button>                                            // SetTab i
        {
            Btn("tabs0", p, "Tools"), Btn("tabs1", p, "Boss skills"), Btn("tabs2", p, "Decoration")
        };

        Shop_item_purchase tools = Obj("Shop_item_purchase", p).AddComponent<Shop_item_purchase>();
        Transform t = tools.transform;
        // Nine purchase rows: Descriptions i beside Buttons i, whose Prices i label is inside the
        // button; the four Displays stand apart.
        tools.Descriptions = Many(9, i => Label("Descriptions" + i, t));
        tools.Buttons = Many(9, i => Btn("Buttons" + i, t));                    // Purchase i
        tools.Prices = Many(9, i => Label("Prices" + i, tools.Buttons[i].transform));
        tools.Displays = Many(4, i => Img("Displays" + i, t));
        tools.Scrollbar = ScrollbarObj(p);

        Shop_Boss_skills boss = Obj("Shop_Boss_skills", p).AddComponent<Shop_Boss_skills>();
        Transform b = boss.transform;
        boss.Skill_name = Many(6, i => Label("Skill_name" + i, b));
        boss.Skill_detail = Many(6, i => Label("Skill_detail" + i, b));
        boss.Price = Many(6, i => ButtonText("Buy" + i, "Price" + i, b));       // Purchase <skill>
        boss.Scrollbar = ScrollbarObj(p);

        Shop_decoration decoration = Obj("Shop_decoration", p).AddComponent<Shop_decoration>();
        decoration.Scrollbar = ScrollbarObj(p);
        // Eight decoration displays, each with DecoID equal to its slot and its own pair of on-use
        // and off-use sprites.
        for (int slot = 0; slot < 8; slot++)
        {
            DecorationDisplay display = Obj("DecorationDisplay" + slot, decoration.transform).AddComponent<DecorationDisplay>();
            display.DecoID = slot;
            display.Onuse = Sprite.Create("onuse");
            display.Offuse = Sprite.Create("offuse");
            // Four groups under one display; their names, "Decoration0_0" through
            // "Decoration3_...", stay unique among siblings.
            display.Decoration0 = DecorationGroup(0, display.transform);
            display.Decoration1 = DecorationGroup(1, display.transform);
            display.Decoration2 = DecorationGroup(2, display.transform);
            display.Decoration3 = DecorationGroup(3, display.transform);
        }

        // All three frames start inactive inside the panel, which is itself inactive.
        shop.Frames = new List<GameObject>
        {
            Inactive(tools.gameObject), Inactive(boss.gameObject), Inactive(decoration.gameObject)
        };
        Btn("Close", p);                                                        // close
        ui.ShopUpgradeUI = Inactive(panel);
    }

    // A group of decorations to choose (DecorationDisplay.Click <index across the groups>), each with its "new" sign.
    static List<GameObject> DecorationGroup(int group, Transform parent)
    {
        // Each choice is named after its group and index, so group 2 item 3 is "Decoration2_3";
        // its badge is the only child named "new" under it.
        return Many(DecorationGroupSize, i =>
        {
            GameObject choice = Btn("Decoration" + group + "_" + i, parent).gameObject;
            Badge("new", choice.transform);
            return choice;
        });
    }

    static void BuildMissionUI(UI_shop ui, Transform canvas, Transform prefabs)
    {
        GameObject panel = Obj("Mission_UI", canvas);
        MissionDisplay list = Obj("MissionDisplay", panel.transform).AddComponent<MissionDisplay>();
        list.prefab = MissionPrefab(prefabs);
        // The list keeps a reference to its own parent panel in UI_Mission.
        list.UI_Mission = panel;
        list.Scrollbar = ScrollbarObj(panel.transform);
        Btn("Close", panel.transform);                                          // MissionDisplay.Close
        ui.Mission_UI = Inactive(panel);
    }

    // Purse: the pause menu.
    static void BuildPurse(UI_shop ui, Transform canvas)
    {
        GameObject panel = Obj("Purse_UI", canvas);
        Transform p = panel.transform;
        Purse purse = panel.AddComponent<Purse>();
        Btn("Resume", p, "Resume");                                             // Resume
        Btn("Setting", p, "Settings");                                          // Setting
        Btn("Quit", p, "Title");                                                // Quit
        Btn("Exit", p, "Exit");                                                 // Exit
        // The settings text is a hidden child of the pause panel, with its own inactive state
        // separate from the panel's.
        purse.SettingUI = Inactive(Label("SettingUI", p, "Sound and language").gameObject);
        ui.Purse_UI = Inactive(panel);
    }

    // The adventure page (UI_shop.Advanture), kept one screen above until GotoAdvanture moves it down:
    // UI_advanture with its four lanes, one per horse station; and the adventure result window.
    static void BuildAdventurePage(UI_shop ui, Transform canvas, Transform prefabs)
    {
        // Placed at y = Screen.height, the page sits outside the host's print area: on the 480 x
        // 320 screen, a y of 320 is beyond the 160 it accepts, so its Texts are not printed there.
        GameObject page = Obj("Advanture", canvas, 0, Screen.height);
        Btn("GotoShop", page.transform, "Shop");                                // UI_shop.GotoShop
        GameObject board = Obj("Adv_UI", page.transform);
        UI_advanture lanes = board.AddComponent<UI_advanture>();
        // Four lane slots, all null at this point.
        lanes.ACs = new List<AdvantureControl> { null, null, null, null };
        lanes.Images0 = Many(4, i => Img("Images0_" + i, board.transform).gameObject);
        lanes.Images1 = Many(4, i => Img("Images1_" + i, board.transform).gameObject);
        // A lane: its idle base, its adventure view (the result window hides it), what AdvantureControl shows.
        lanes.AdvantureBase = Many(4, i => Img("AdvantureBase" + i, lanes.Images0[i].transform).gameObject);
        // The four adventure views start inactive under their lanes.
        lanes.Advanture = Many(4, i => Inactive(Img("Advanture" + i, lanes.Images0[i].transform).gameObject));
        lanes.BGsLocator = Many(4, i => Obj("BGsLocator" + i, lanes.Images0[i].transform));
        lanes.ItemLocator = Many(4, i => Obj("ItemLocator" + i, lanes.Images0[i].transform));
        lanes.HPbar0 = Many(4, i => Img("HPbar0_" + i, lanes.Images0[i].transform).gameObject);
        lanes.HPbar1 = Many(4, i => Img("HPbar1_" + i, lanes.Images0[i].transform).gameObject);
        lanes.Info = Many(4, i => Label("Info" + i, lanes.Images0[i].transform));
        lanes.Mission_text = Many(4, i => Label("Mission_text" + i, lanes.Images0[i].transform));
        // Each lane's caption Text, reading "Pull out", is inside its own PullOut button, and
        // Button_text keeps those labels by lane index.
        lanes.Button_text = Many(4, i => Label("Button_text" + i, Btn("PullOut" + i, lanes.Images0[i].transform).transform, "Pull out")); // UI_advanture.CallAdvantureResult i
        lanes.Hint = Label("Hint", board.transform);
        ui.Advanture = page;
        ui.Adv_UI = board;

        GameObject panel = Obj("Advanture_result", canvas);
        Transform p = panel.transform;
        AdvantureResult result = panel.AddComponent<AdvantureResult>();
        result.StuffPhoto = Spr("StuffPhoto", p);
        result.StuffName = Label("StuffName", p);
        result.Attribute = Many(6, i => Label("Attribute" + i, p));
        result.AttributeExp = Many(6, i => Img("AttributeExp" + i, p));
        result.AttributeAdd = Many(6, i => Label("AttributeAdd" + i, p));
        result.LevelUps = Many(6, i => Img("LevelUps" + i, p));
        result.ItemResult = Label("ItemResult", p);
        // A template under prefabs, holding an ItemResultShowName component and an "Image" child.
        result.itemPrefab = Btn("ResultItem", prefabs).gameObject;              // ItemResultShowName.ShowInfo
        result.itemPrefab.AddComponent<ItemResultShowName>();
        Img("Image", result.itemPrefab.transform);
        // The result window is handed the lanes' own list, so both refer to the same four
        // adventure views.
        result.Advantures = lanes.Advanture;
        Btn("Close", p);                                                        // close
        ui.Advanture_result = Inactive(panel);
    }
}
