// The example host's scenes: builds "Start" and "Shop" in code and wires every object as the Unity scenes
// did. Objects are named after the fields they fill; prefabs sit under the inactive
// "Prefabs" holder. This file: registration, the Start scene, the shop's top objects and the helpers.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class SceneBuilder
{
    // Choices per decoration slot: DecorationDisplay's four groups of two.
    const int DecorationGroupSize = 2;
    const int Decorations = 4 * DecorationGroupSize;

    public static void Register()
    {
        SceneManager.Builder = Build;
    }

    // Where the player's database (User.db) is kept; tests point it at a fresh folder.
    public static void UseSaveFolder(string folder)
    {
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
    }

    static void Build(string scene)
    {
        if (scene == "Start")
        {
            BuildStart();
        }
        else if (scene == "Shop")
        {
            BuildShop();
        }
        else
        {
            throw new ArgumentException("No scene named " + scene);
        }
    }

    // AF with both databases, the pet choice and the start button (StartMenu.StartGame).
    static void BuildStart()
    {
        GameObject af = Obj("AF", null);
        af.AddComponent<AF>();
        af.AddComponent<MyDbpass>().DBnameUser = "User.db";
        af.AddComponent<MyDbpass_Sys>().DBnameSys = "Sys.db";

        Transform canvas = Obj("Canvas", null).transform;
        // The title picture: it changes its sprite (BGself_change) and drifts from corner to corner (MapSelfMove).
        GameObject background = Img("Background", canvas).gameObject;
        background.AddComponent<BGself_change>().Sprites = Sprites("title", 2);
        background.AddComponent<MapSelfMove>();
        Petchoose choose = Obj("Petchoose", canvas).AddComponent<Petchoose>();
        choose.PetSprites = Sprites("pet", 8);
        choose.Pet = Img("Pet", choose.transform);
        Btn("Previous", choose.transform);                                      // Petchoose.SetPet -1
        Btn("Next", choose.transform);                                          // Petchoose.SetPet 1
        Btn("StartButton", canvas, "Start").gameObject.AddComponent<StartMenu>().Petchoose = choose; // StartMenu.StartGame
    }

    static void BuildShop()
    {
        // AF first, so that its Awake connects the databases before any other Awake or OnEnable.
        // UI_shop comes before MainControl: its Start makes the boss (ShopItemGenerator.Reset), whom
        // MainControl.Start's RollEvent has speak at once (EventControl.Act(0)).
        GameObject af = Obj("AF", null);
        af.AddComponent<AF>();
        af.AddComponent<MyDbpass>().DBnameUser = "User.db";
        af.AddComponent<MyDbpass_Sys>().DBnameSys = "Sys.db";
        ItemList items = af.AddComponent<ItemList>();
        af.AddComponent<fomula>();
        af.AddComponent<StuffDBmanager>();
        UI_shop ui = af.AddComponent<UI_shop>();
        MainControl mc = af.AddComponent<MainControl>();
        af.AddComponent<EventControl>();
        AudioControl audio = af.AddComponent<AudioControl>();
        audio.ShopMusic = Sound("ShopMusic", af.transform);
        audio.AdvantureMusic = Sound("AdvantureMusic", af.transform);

        GameObject prefabs = Obj("Prefabs", null);
        prefabs.SetActive(false);
        FillItemList(items, prefabs.transform);

        Transform shop = Obj("Shop", null).transform;
        Transform canvas = Obj("Canvas", null).transform;
        BuildShopFloor(ui, mc, items, shop, prefabs.transform);
        BuildMainButtons(ui, canvas, prefabs.transform);
        BuildPanels(ui, mc, canvas, prefabs.transform);
    }

    // The shop's floor: backgrounds, the stations' generator with its prefabs and places, the customer.
    static void BuildShopFloor(UI_shop ui, MainControl mc, ItemList items, Transform shop, Transform prefabs)
    {
        ui.Shop_Background = Many(9, i => Img("Shop_Background" + i, shop));

        ShopItemGenerator generator = Obj("ShopItemGenerator", shop).AddComponent<ShopItemGenerator>();
        generator.TablenameUser = "shop_item";
        generator.TablenameSys = "Shop_item_purchase";
        generator.furnace = Many(4, level => StationPrefab(0, level, items, prefabs));
        generator.forge = Many(4, level => StationPrefab(1, level, items, prefabs));
        generator.handwork = Many(4, level => StationPrefab(2, level, items, prefabs));
        generator.magic = Many(4, level => StationPrefab(3, level, items, prefabs));
        generator.horse = Many(4, level => StationPrefab(4, level, items, prefabs));
        List<GameObject> found = FoundPrefabs(prefabs);
        foreach (GameObject horse in generator.horse)
        {
            horse.GetComponent<AdvantureControl>().FoundPrefabs = found;
        }
        generator.chest = Many(5, level => ChestPrefab(level, items, prefabs));
        generator.others = Many(3, i => Spr("others" + i, prefabs).gameObject);
        generator.furnace_position = Places(-190, 100, 4);
        generator.forge_position = Places(-190, 55, 4);
        generator.handwork_position = Places(-190, 10, 4);
        generator.magic_position = Places(-190, -35, 4);
        generator.horse_position = Places(-190, -80, 4);
        generator.chest_position = Places(60, -120, 4);
        generator.Others_position = Places(120, 100, 3);
        ui.ShopItemGenerator = generator.gameObject;

        GameObject npc = Spr("NPC", shop).gameObject;
        NPCmoveInAndTalk customer = npc.AddComponent<NPCmoveInAndTalk>();
        customer.Door = Obj("Door", shop, 220, -140).transform;
        customer.Counter = Obj("Counter", shop, 150, -60).transform;
        npc.transform.position = customer.Door.position;
        Speaker(npc);
        npc.AddComponent<Self_randommove>();
        mc.NPC = customer;
    }

    // ---- Helpers ----

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        Text label = Obj(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    static SpriteRenderer Spr(string name, Transform parent, float x = 0, float y = 0)
    {
        return Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
    }

    // A sprite renderer with the (disabled) outline the game turns on for enchanted gear.
    static SpriteRenderer Outlined(string name, Transform parent)
    {
        SpriteRenderer renderer = Spr(name, parent);
        renderer.gameObject.AddComponent<SpriteOutline>().enabled = false;
        return renderer;
    }

    static AudioSource Sound(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<AudioSource>();
    }

    // A button with its image; label, if given, is a child Text named "Label" standing for its icon.
    static Button Btn(string name, Transform parent, string label = null, float x = 0, float y = 0)
    {
        GameObject go = Obj(name, parent, x, y);
        Button button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        if (label != null)
        {
            Label("Label", go.transform, label);
        }
        return button;
    }

    // A button whose text is a field of the game (a Text under a Button, as the code reads it).
    static Text ButtonText(string buttonName, string textName, Transform parent)
    {
        return Label(textName, Btn(buttonName, parent).transform);
    }

    // The "new" badges: an image with a Text, so the screen print shows them.
    static GameObject Badge(string name, Transform parent)
    {
        return Label(name, parent, "NEW").gameObject;
    }

    static GameObject ScrollbarObj(Transform parent)
    {
        return Inactive(Obj("Scrollbar", parent).AddComponent<Scrollbar>().gameObject);
    }

    static List<T> Many<T>(int count, Func<int, T> make)
    {
        List<T> list = new List<T>();
        for (int i = 0; i < count; i++)
        {
            list.Add(make(i));
        }
        return list;
    }

    static List<Sprite> Sprites(string name, int count)
    {
        return Many(count, i => Sprite.Create(name + i));
    }

    static List<Vector3> Places(float x, float y, int count)
    {
        return Many(count, i => new Vector3(x + 40 * i, y, 0));
    }

    // A speech bubble (CharacterSpeak) over a character: a hidden Bubble holding its Text.
    static void Speaker(GameObject who)
    {
        CharacterSpeak speak = who.AddComponent<CharacterSpeak>();
        speak.Bubble = Inactive(Obj("Bubble", who.transform, 0, 20));
        Label("Text", speak.Bubble.transform);
    }

    // One more than the largest ID of a Sys table (at least the given count), to size the lists indexed by ID.
    static int SysCount(string table, int atLeast)
    {
        string path = Application.dataPath + "/StreamingAssets/Sys.db";
        if (!File.Exists(path))
        {
            return atLeast;
        }
        using (SqliteConnection connection = new SqliteConnection("data source=" + path))
        {
            connection.Open();
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MAX(ID) FROM " + table;
                object max = command.ExecuteScalar();
                return max is DBNull ? atLeast : Math.Max(atLeast, Convert.ToInt32(max) + 1);
            }
        }
    }
}
