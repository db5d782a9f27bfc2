using UnityEngine;

/// <summary>
/// The game's globals. AF sits on the first object of each scene; its Awake is the game's start:
/// it takes the references from the components beside it and connects both databases.
/// </summary>
public class AF : MonoBehaviour {
	public static MainControl MC;
	public static UI_shop UI_s;
	public static MyDbpass User;
	public static MyDbpass_Sys Sys;
	public static ItemList item;
	public static fomula fomula;
	public static StuffDBmanager StuffDB;
	public static EventControl EC;
	public static AudioControl AC;

	public static int LanguageSetting = 0;
	public static string[] Language = {"English"};
	public static string[] Lang = {"_en"};
	public static string[] ItemName = {"furnace","forge","handwork","magic","horse","chest","others"};
	public static string[] Attribute = {"HP","STR","DEX","INT","VIT","LUK"};
	// Gear ID bounds: below [3] materials, [3,7) weapons, [7,8) armour and shields, [8,10) the
	// other slots, [10,11) rings, [11,12) adventure items, [12,13) the last tab.
	public static int[] GearCode = {0,200,300,400,450,500,550,600,650,700,750,800,1001,1101};
	// Skill ID bounds of the four skill groups.
	public static int[] SkillCode = {0,200,300,330,500};
	// Element colours on a 0..255 scale; callers divide by 255.
	public static Color[] MagicColor = {
		new Color(255,215,0,255), new Color(34,177,76,255), new Color(185,122,87,255),
		new Color(0,162,232,255), new Color(237,28,36,255), new Color(153,217,234,255)};

	public static bool OnAdvanturePage = false;
	public static bool Dragable = false;
	public static bool shop_running = true;

	void Awake(){
		MC = GetComponent<MainControl>();
		UI_s = GetComponent<UI_shop>();
		User = GetComponent<MyDbpass>();
		Sys = GetComponent<MyDbpass_Sys>();
		item = GetComponent<ItemList>();
		fomula = GetComponent<fomula>();
		StuffDB = GetComponent<StuffDBmanager>();
		EC = GetComponent<EventControl>();
		AC = GetComponent<AudioControl>();
		User.ConnectDB();
		Sys.ConnectDB();
	}
}
