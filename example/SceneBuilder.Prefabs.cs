// The example host's scenes, part two: ItemList with its blank sprites and the prefabs the game instantiates
// (stations, chests, staff, pets, effects), all kept under the inactive "Prefabs" holder.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilder
{
    /// <summary>
    /// Fills the ItemList fields that the game reads at run time. The ID-indexed lists take their
    /// length from SysCount, which returns the given minimum when Sys.db is absent. Every object
    /// made here is parented under prefabs, the holder that BuildShop deactivates, so none of them
    /// shows until it is instantiated.
    /// </summary>
    static void FillItemList(ItemList items, Transform prefabs)
    {
        // Lists indexed by ID are sized from the data: gear up to the last chest (1125), enemies up to
        // the last boss's hard version (178).
        items.GearList = Sprites("gear", SysCount("gear", 1126));
        // Character must be filled before Char_prefab further down, because StaffPrefab reads
        // items.Character[id] and Many sizes that list from Character.Count.
        items.Character = Sprites("character", SysCount("stuff", 2));
        items.Enemys = Sprites("enemy", SysCount("enemy", 179));
        // The table name is passed exactly as given ("Skill"). With no rows, SysCount's minimum of
        // 1 still yields one sprite, "skill0".
        items.Skills = Sprites("skill", SysCount("Skill", 1));
        items.Raise = Sprites("raise", 4);
        items.GearCode = Sprites("gearcode", 12);
        // Each decoration list holds Decorations = 4 * 2 = 8 sprites, named name + index, for
        // example "wall0" through "wall7".
        items.Walls = Sprites("wall", Decorations);
        items.Floor0 = Sprites("floor0_", Decorations);
        items.Floor1 = Sprites("floor1_", Decorations);
        items.Floor2 = Sprites("floor2_", Decorations);
        items.Rug = Sprites("rug", Decorations);
        items.fence0 = Sprites("fence0_", Decorations);
        items.fence1 = Sprites("fence1_", Decorations);
        items.sprite_unknow = Sprite.Create("unknown");
        items.spriteMoney = Sprite.Create("money");
        // Seven empty objects, Partical0 through Partical6. The audio list below holds the
        // GameObjects of its AudioSources, not the sources themselves.
        items.Partical_Shop = Many(7, i => Obj("Partical" + i, prefabs));
        items.AudioShop = Many(7, i => Sound("AudioShop" + i, prefabs).gameObject);
        items.Char_prefab = Many(items.Character.Count, id => StaffPrefab(id, items, prefabs));
        items.Pets_prefab = Many(8, i => PetPrefab(i, prefabs));
        // The floating text prefab: a Text with Self_moveup, plus a child Text named "Text" that
        // moves the same way.
        items.AttributeAdd = Label("AttributeAdd", prefabs).gameObject;
        items.AttributeAdd.AddComponent<Self_moveup>();
        Label("Text", items.AttributeAdd.transform).gameObject.AddComponent<Self_moveup>();
    }

    /// <summary>
    /// A plain sprite object (Pet0..Pet7) with a hidden speech bubble. No sprite is assigned here.
    /// </summary>
    static GameObject PetPrefab(int i, Transform prefabs)
    {
        GameObject pet = Spr("Pet" + i, prefabs).gameObject;
        Speaker(pet);
        return pet;
    }

    // A staff character (Char_prefab[id]), tagged Player: its hands show held items, it speaks and walks.
    static GameObject StaffPrefab(int id, ItemList items, Transform prefabs)
    {
        // Outlined adds a SpriteOutline that starts disabled.
        GameObject staff = Outlined("Staff" + id, prefabs).gameObject;
        staff.tag = "Player";
        staff.GetComponent<SpriteRenderer>().sprite = items.Character[id];
        StuffDrag drag = staff.AddComponent<StuffDrag>();
        drag.StuffID = id;
        // Staff 0 and 1 are the boss characters: they stand in the shop and are never dragged to a station.
        drag.Dragable = id > 1;
        CharacterAnimator animator = staff.AddComponent<CharacterAnimator>();
        // The two hand holders each carry a disabled outlined "Item" renderer, which shows nothing
        // until the game gives it a sprite and enables it.
        animator.LeftHandWeapon = Hand("LeftHandWeapon", staff.transform);
        animator.LeftleftHandWeapon = Hand("LeftleftHandWeapon", staff.transform);
        Speaker(staff);
        staff.AddComponent<Self_randommove>();
        // The collider is added but switched off.
        staff.AddComponent<BoxCollider2D>().enabled = false;
        return staff;
    }

    static GameObject Hand(string name, Transform parent)
    {
        GameObject hand = Obj(name, parent);
        Outlined("Item", hand.transform).enabled = false;
        return hand;
    }

    // A station of item code 0..4 at a level 0..3: CraftControl with its parts and the animator of its kind.
    static GameObject StationPrefab(int code, int level, ItemList items, Transform prefabs)
    {
        // The name joins AF.ItemName[code] and the level, for example "forge2". The sprite index
        // is 1101 + code * 4 + level, so forge level 2 gives 1101 + 4 + 2 = 1107. The highest,
        // horse level 3, gives 1120, just below the chests at 1121.
        SpriteRenderer look = Spr(AF.ItemName[code] + level, prefabs);
        look.sprite = items.GearList[1101 + code * 4 + level];
        GameObject station = look.gameObject;
        // Only horse stations (code 4) are tagged "hay"; all others are tagged "CraftItem".
        station.tag = code == 4 ? "hay" : "CraftItem";
        Transform t = station.transform;
        CraftControl cc = station.AddComponent<CraftControl>();
        cc.ItemCode = code;
        // LP and the two bars stack below the station at y -10, -18 and -22. Each rate sprite is a
        // child of its bar, so it moves with the bar.
        cc.LP = Obj("LP", t, 0, -10);
        cc.bar = Spr("bar", t, 0, -18).gameObject;
        cc.bar_rate = Spr("bar_rate", cc.bar.transform).gameObject;
        cc.bar1 = Spr("bar1", t, 0, -22).gameObject;
        cc.bar1_rate = Spr("bar1_rate", cc.bar1.transform).gameObject;
        // The success and failure markers and Base start hidden. The display renderer under Base
        // is also disabled.
        cc.AdvSuccess = Inactive(Spr("AdvSuccess", t).gameObject);
        cc.AdvFailed = Inactive(Spr("AdvFailed", t).gameObject);
        cc.Base = Inactive(Obj("Base", t, 0, 14));
        cc.display = Outlined("display", cc.Base.transform);
        cc.display.enabled = false;
        // A code outside 0..4 gets no animator and only the CraftControl parts above.
        switch (code)
        {
            case 0:
                FurnaceAnimator furnace = station.AddComponent<FurnaceAnimator>();
                furnace.LeftObject = Popping("LeftObject", t);
                furnace.RightObject = Popping("RightObject", t);
                furnace.Partical = Inactive(Obj("Partical", t));
                furnace.ASgrab = Sound("ASgrab", t);
                furnace.ASheavy = Sound("ASheavy", t);
                furnace.ASfire = Sound("ASfire", t);
                break;
            case 1:
                ForgeAnimator forge = station.AddComponent<ForgeAnimator>();
                // Two mirrored particle offsets, left and right of the forge. The hammer below is
                // a Sprite, not an object in the scene.
                forge.Partical0 = new Vector3(-8, 4, 0);
                forge.Partical1 = new Vector3(8, 4, 0);
                forge.heat = Spr("heat", t).gameObject;
                forge.harmer = Sprite.Create("harmer");
                forge.CraftGear = Inactive(Spr("CraftGear", t).gameObject);
                forge.Forge = Sound("Forge", t);
                forge.Smoke = Sound("Smoke", t);
                break;
            case 2:
                CraftTableAnimator table = station.AddComponent<CraftTableAnimator>();
                table.Saw = Spr("Saw", t).gameObject;
                table.Saw_prefab = Sprite.Create("saw");
                table.Wood = Spr("Wood", t).gameObject;
                table.Box = Popping("Box", t);
                table.Bottle = Popping("Bottle", t);
                table.Bottle_prefab = Sprite.Create("bottle");
                table.ASWood = Sound("ASWood", t);
                table.ASGrab = Sound("ASGrab", t);
                table.ASBuble = Sound("ASBuble", t);
                break;
            case 3:
                MagicAnimator magic = station.AddComponent<MagicAnimator>();
                magic.Partical0 = Inactive(Obj("Partical0", t));
                magic.Partical1 = Inactive(Obj("Partical1", t));
                // Crystal and Gear orbit through Self_randommove with RotateCenter as their
                // centre. RotateCenter sits at (0, 8), and Crystal and MagicDefult both sit at
                // (10, 0).
                magic.RotateCenter = Obj("RotateCenter", t, 0, 8).transform;
                magic.MagicDefult = Obj("MagicDefult", t, 10, 0).transform;
                magic.Crystal = Spr("Crystal", t, 10, 0).gameObject;
                magic.Crystal.AddComponent<Self_randommove>().Center = magic.RotateCenter;
                magic.Gear = Inactive(Outlined("Gear", t).gameObject);
                magic.Gear.AddComponent<Self_randommove>().Center = magic.RotateCenter;
                magic.ASdrak = Sound("ASdrak", t);
                magic.ASice = Sound("ASice", t);
                magic.ASLongDark = Sound("ASLongDark", t);
                magic.ASFire = Sound("ASFire", t);
                break;
            case 4:
                HayAnimator hay = station.AddComponent<HayAnimator>();
                // horse_defult matches the horse sprite's starting position (12, 0). Horse and
                // worker leave for the same point, 480 to the right.
                hay.horse_defult = new Vector3(12, 0, 0);
                hay.horse_goout = new Vector3(480, 0, 0);
                hay.Stuff_goout = new Vector3(480, 0, 0);
                hay.horse = Spr("horse", t, 12, 0).gameObject;
                hay.horse.AddComponent<HorseAnimator>();
                // The horse wanders around the station's own transform.
                hay.horse.AddComponent<Self_randommove>().Center = t;
                hay.horse0 = Sound("horse0", t);
                hay.horse1 = Sound("horse1", t);
                // Only horse stations get AdvantureControl. BuildShopFloor later gives each one
                // the list from FoundPrefabs.
                station.AddComponent<AdvantureControl>();
                break;
        }
        return station;
    }

    // What a worker finds on an adventure: a chest that opens or a mine or tree struck down (four pictures).
    static List<GameObject> FoundPrefabs(Transform prefabs)
    {
        // Both finds have four sprites (Chest_Adv0..3 and MineAndTree0..3). AdvantureControl.Find
        // gives a mine or tree Sprites.Count - 1 = 3 blows and a chest one act.
        GameObject chest = Spr("Chest_Adv", prefabs).gameObject;
        chest.AddComponent<AudioSource>();
        chest.AddComponent<Chest_Adv>().Sprites = Sprites("Chest_Adv", 4);
        GameObject mine = Spr("MineAndTree", prefabs).gameObject;
        mine.AddComponent<MineAndTree>().Sprites = Sprites("MineAndTree", 4);
        // BuildShopFloor shares this single list among all four horse stations.
        return new List<GameObject> { chest, mine };
    }

    // A part that pops (Self_resize, enabled by the animators when it is used).
    static GameObject Popping(string name, Transform parent)
    {
        // Self_resize starts disabled, so the part stays still until an animator enables it.
        GameObject part = Spr(name, parent).gameObject;
        part.AddComponent<Self_resize>().enabled = false;
        return part;
    }

    // A chest of a level 0..4 (gear 1121 + level), tagged Chest, with its Full sign.
    static GameObject ChestPrefab(int level, ItemList items, Transform prefabs)
    {
        // Level 0..4 maps to gear 1121..1125. This is why FillItemList sizes GearList to at least
        // 1126. Setting tag through the renderer tags its GameObject.
        SpriteRenderer look = Spr("chest" + level, prefabs);
        look.sprite = items.GearList[1121 + level];
        look.tag = "Chest";
        // A hidden "FULL" label 12 units above the chest, handed to ChestOnclick.
        look.gameObject.AddComponent<ChestOnclick>().Full = Inactive(Label("Full", look.transform, "FULL", 0, 12).gameObject);
        return look.gameObject;
    }

    // ---- The rows that the lists instantiate ----

    // DisplayAvailableGear's row: a gear to craft (DisplayingGearButton.DisplayGearDetail).
    static GameObject GearButtonPrefab(Transform prefabs)
    {
        // A button with no label, whose "Child" image shows the gear.
        GameObject row = Btn("GearButton", prefabs).gameObject;
        row.AddComponent<DisplayingGearButton>().Child = Img("Child", row.transform).gameObject;
        return row;
    }

    // DisplayStorage's row: a stored gear or material (DisplayingGearButton.DisplayGearResult).
    static GameObject StorageButtonPrefab(Transform prefabs)
    {
        Button row = Btn("StorageButton", prefabs);
        DisplayingGearButton button = row.gameObject.AddComponent<DisplayingGearButton>();
        // MyImage is the button's own image, and Child is a separate outlined renderer.
        button.MyImage = row.image;
        button.Child = Outlined("Child", row.transform).gameObject;
        return row.gameObject;
    }

    // DisplayStuffs' row: one hired staff with the detail and work buttons.
    static GameObject StuffBriefPrefab(Transform prefabs)
    {
        GameObject row = Img("StuffBrief", prefabs).gameObject;
        StuffBrief brief = row.AddComponent<StuffBrief>();
        brief.stuffSprite = Img("stuffSprite", row.transform);
        // Six labels, StuffDetail0..5. The WorkButton's text "StuffDetail6" is then appended, so
        // the list ends with seven entries and index 6 is the work button's text.
        brief.StuffDetail = Many(6, i => Label("StuffDetail" + i, row.transform));
        brief.B_detail = Btn("B_detail", row.transform);
        // The detail button gets a child Text named "Text".
        Label("Text", brief.B_detail.transform);
        brief.StuffDetail.Add(ButtonText("WorkButton", "StuffDetail6", row.transform));
        return row;
    }

    // DisplaySkills' row: a skill, or an enemy in the bestiary.
    static GameObject SkillButtonPrefab(Transform prefabs)
    {
        Button row = Btn("SkillButton", prefabs);
        DisplaySkillButton button = row.gameObject.AddComponent<DisplaySkillButton>();
        // The same row serves skills and enemies: one image and one name label.
        button.SkillDisplay = Img("SkillDisplay", row.transform);
        button.SkillName = Label("SkillName", row.transform);
        return row.gameObject;
    }

    // MissionDisplay's row: one open mission with its deliver button.
    static GameObject MissionPrefab(Transform prefabs)
    {
        GameObject row = Img("Mission", prefabs).gameObject;
        Mission mission = row.AddComponent<Mission>();
        mission.Character = Img("Character", row.transform);
        mission.MissionName = Label("MissionName", row.transform);
        mission.MissionDetail = Label("MissionDetail", row.transform);
        mission.Value = Label("Value", row.transform);
        mission.Reward = Label("Reward", row.transform);
        // The deliver button's child Label reads "Deliver".
        mission.deliver = Btn("deliver", row.transform, "Deliver");
        return row;
    }
}
