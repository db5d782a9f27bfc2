/*
 * Runs the shop screen: it opens panels and switches between the shop and adventure pages, and it
 * moves gear records between the tables gear_temp, gear_storage and gear_onuse through AF.User.
 * Storage rows use contiguous IDs. PutGearInStorage appends at ID CountID, and DeleteGearInStorage
 * shifts later rows down, so every storage change should go through these two methods. Equipped
 * gear lives in gear_onuse at ID stuffID*5+position for positions 0 to 4. EquipGear, UnEquipGear
 * and UnEquipSkill keep the two hand slots consistent, and they call CheckSkills so that skills
 * tied to removed gear are cleared from the stuff row. The tutorial stage in user_data decides
 * which buttons are enabled and which "new" markers show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_shop : MonoBehaviour {
	public GameObject Mission_UI;
	public GameObject Craft_UI;
	public GameObject ShopItemUpgrade;
	public GameObject Craft_stuff;
	public GameObject Craft_gear;
	public GameObject Craft_Advanture;
	public GameObject Stuff_Overview;
	public GameObject Stuff_detail;
	public GameObject Gear_result;
	public GameObject Storage;
	public GameObject ShopItemGenerator;
	public GameObject Skill_UI;
	public GameObject Tutor_UI;
	public Text Tutor_UI_text;
	public GameObject ShopUpgradeUI;
	public Text money;
	public Text Info;
	public GameObject Adv_UI;
	public GameObject Purse_UI;
	public GameObject ItemPlusPrefab;
	/// <summary>
	/// Entries 2 to 6 must hold a Button, because tutorial toggles them by index. DragModeStart
	/// shows or hides every entry here.
	/// </summary>
	public List<GameObject> MyGameobjects;
	public GameObject Advanture;
	public GameObject Advanture_result;
	public List<GameObject> lines;
	public GameObject line_prefab;

	/// <summary>
	/// ResetShopBackground writes indices 0 to 8, so the list needs at least nine images.
	/// </summary>
	public List<Image> Shop_Background;

	/// <summary>
	/// Entry 26 anchors the clock popup.
	/// </summary>
	public List<Button> ShopItemButtons;
	public GameObject button_move;

	public GameObject Shop_new;
	public GameObject Mission_new;
	public GameObject Book_new;
	public GameObject Stuff_new;
	public GameObject Move_new;
	public GameObject Advanture_new;

	/// <summary>
	/// Index 0 is shown outside drag mode and index 1 inside it.
	/// </summary>
	public List<Sprite> movesIcon;
	public Image moveSprite;
	public GameObject PetCoin;
	public GameObject Clock;

	public Button AdvButton;

	void Start(){
		// Every panel starts hidden, and the "new" markers stay off until tutorial turns them on.
		Craft_UI.SetActive(false);
		Stuff_Overview.SetActive(false);
		ShopItemUpgrade.SetActive(false);
		Stuff_detail.SetActive(false);
		Gear_result.SetActive(false);
		Skill_UI.SetActive(false);
		ShopItemGenerator.GetComponent<ShopItemGenerator>().Reset();
		ResetShopBackground();
		lines = new List<GameObject>();
		Shop_new.SetActive(false);
		Mission_new.SetActive(false);
		Book_new.SetActive(false);
		Stuff_new.SetActive(false);
		Move_new.SetActive(false);
	}

	void Update () {
		// Space toggles between the shop and adventure pages. It is ignored while AdvButton is
		// locked or while AF.EC.Onevent is set.
		if(!AdvButton.interactable){
			return;
		}
		if(AF.EC.Onevent){
			return;
		}
		if (Input.GetKeyDown("space"))
		{
			if(AF.OnAdvanturePage){
				GotoShop();
			}else{
				GotoAdvanture();
			}
		}
	}

	public void tutorial(int i){
		// Locks all six buttons and hides all markers first, so each stage only needs to unlock
		// its own. Stage 2, or any value with no case, leaves everything locked.
		MyGameobjects[2].GetComponent<Button>().interactable = false;
		MyGameobjects[3].GetComponent<Button>().interactable = false;
		MyGameobjects[5].GetComponent<Button>().interactable = false;
		MyGameobjects[6].GetComponent<Button>().interactable = false;
		MyGameobjects[4].GetComponent<Button>().interactable = false;
		button_move.GetComponent<Button>().interactable = false;

		Shop_new.SetActive(false);
		Mission_new.SetActive(false);
		Book_new.SetActive(false);
		Stuff_new.SetActive(false);
		Move_new.SetActive(false);
		Advanture_new.SetActive(false);

		switch(i){
		case 0:
			MyGameobjects[4].GetComponent<Button>().interactable = true;
			Shop_new.SetActive(true);
			break;
		case 1:
			MyGameobjects[2].GetComponent<Button>().interactable = true;
			Stuff_new.SetActive(true);
			break;
		case 2:
			break;
		case 3:
			MyGameobjects[5].GetComponent<Button>().interactable = true;
			Mission_new.SetActive(true);
			break;
		case 4:
			button_move.GetComponent<Button>().interactable = true;
			Move_new.SetActive(true);
			break;
		case 5:
			MyGameobjects[6].GetComponent<Button>().interactable = true;
			break;
		case 6:
			MyGameobjects[2].GetComponent<Button>().interactable = true;
			MyGameobjects[3].GetComponent<Button>().interactable = true;
			MyGameobjects[5].GetComponent<Button>().interactable = true;
			MyGameobjects[6].GetComponent<Button>().interactable = true;
			MyGameobjects[4].GetComponent<Button>().interactable = true;
			// Stage 6 unlocks every button and lights the Shop, Mission and Book markers.
			button_move.GetComponent<Button>().interactable = true;
			Shop_new.SetActive(true);
			Mission_new.SetActive(true);
			Book_new.SetActive(true);
			Advanture_new.SetActive(false);
			break;
		case 7:
			MyGameobjects[6].GetComponent<Button>().interactable = true;
			Advanture_new.SetActive(true);
			break;
		}
	}

	public void ButtonStuff(){
		// Tutorial stages 2 and 7 each show their own tutor message before the overview panel
		// opens.
		if(AF.User.ReadInt("user_data","tutorial",0) == 2){
			AF.MC.SetTutorUI(4);
		}else if(AF.User.ReadInt("user_data","tutorial",0) == 7){
			AF.MC.SetTutorUI(16);
		}
		Stuff_Overview.SetActive(true);
		Stuff_Overview.GetComponent<StuffOverview>().Reset();
	}

	public void ButtonEnemy(){
		Skill_UI.SetActive(true);
		Skill_UI.GetComponent<UI_Skill>().enemy = true;
		Skill_UI.GetComponent<UI_Skill>().Reset();
	}

	public void ButtonShop(){
		ShopUpgradeUI.SetActive(true);
		ShopUpgradeUI.GetComponent<ShopUpgradeUI>().Reset();

	}

	public void ButtonMission(){
		Mission_UI.SetActive(true);
	}

	public void ButtonPurse(){
		Purse_UI.SetActive(true);
	}

	public void PutGearInStorage(GearClass gear){
		// The new row's ID is the current row count, so with rows 0 to 4 the new gear gets ID 5.
		// Column order is ID, gearID, ATKname, MATKname, ATKmin, ATKmax, magic, magic min, magic
		// max, crafter, price.
		AF.User.InsertInto("gear_storage",new string[11]{AF.User.CountID("gear_storage").ToString(),gear.gearID.ToString(),gear.ATKname.ToString(),gear.MATKname.ToString(),
			gear.ATKmin.ToString(),gear.ATKmax.ToString(),gear.magic.ToString(),gear.mATK_min.ToString(),gear.mATK_max.ToString(),gear.crafter.ToString(),gear.price.ToString()});

		AF.MC.CheckChestIsFull();
	}

	public void DeleteGearInStorage(int StorageID){
		// Removing the last row (or any higher ID) needs no renumbering. Otherwise each later row
		// moves down one ID to keep the IDs contiguous: with 5 rows, deleting 2 turns rows 3 and 4
		// into 2 and 3.
		if(StorageID >= AF.User.CountID ("gear_storage") -1){
			AF.User.DeleteLine("gear_storage",StorageID);
		}else{
			AF.User.DeleteLine("gear_storage",StorageID);
			for(int i=StorageID+1;i<=AF.User.CountID("gear_storage");i++){
				AF.User.WriteInt("gear_storage","ID",i,i-1);
			}
		}

		// CraftControl objects tagged CraftItem get a chance to claim the freed slot.
		NewSpaceMadeInStorage ();

		AF.MC.CheckChestIsFull();
	}

	public void PutGearInTemp(GearClass gear,int ItemID,int ItemCode){
		// Each ItemCode owns four slots. ItemCode 3 with ItemID 2 gives slot (3-1)*4+2 = 10.
		int TempID = (ItemCode-1)*4 + ItemID;
		// CheckGearInTemp also creates the slot row with OnUse 0 when it is missing, so the writes
		// below always target an existing row.
		if(CheckGearInTemp(ItemID,ItemCode)){
			Debug.Log("Error: gear_temp have value");
			return;
		}
		AF.User.WriteInt ("gear_temp", "gearID", TempID, gear.gearID);
		AF.User.WriteInt ("gear_temp", "ATKname", TempID, gear.ATKname);
		AF.User.WriteInt ("gear_temp", "MATKname", TempID, gear.MATKname);
		AF.User.WriteInt ("gear_temp", "ATKmin", TempID, gear.ATKmin);
		AF.User.WriteInt ("gear_temp", "ATKmax", TempID, gear.ATKmax);
		AF.User.WriteInt ("gear_temp", "magic", TempID, gear.magic);
		AF.User.WriteInt ("gear_temp", "magic_ATK_min", TempID, gear.mATK_min);
		AF.User.WriteInt ("gear_temp", "magic_ATK_max", TempID, gear.mATK_max);
		AF.User.WriteInt ("gear_temp", "crafter", TempID, gear.crafter);
		AF.User.WriteInt ("gear_temp", "price", TempID, gear.price);
		// OnUse 1 marks the slot as occupied for CheckGearInTemp.
		AF.User.WriteInt ("gear_temp", "OnUse", TempID, 1);
	}

	public void PutTempInGear(ref GearClass gear,int tempID){
		gear.gearID = AF.User.ReadInt ("gear_temp", "gearID", tempID);
		gear.ATKname = AF.User.ReadInt ("gear_temp", "ATKname", tempID);
		gear.MATKname = AF.User.ReadInt ("gear_temp", "MATKname", tempID);
		gear.ATKmin = AF.User.ReadInt ("gear_temp", "ATKmin", tempID);
		gear.ATKmax = AF.User.ReadInt ("gear_temp", "ATKmax", tempID);
		gear.magic = AF.User.ReadInt ("gear_temp", "magic", tempID);
		gear.mATK_min = AF.User.ReadInt ("gear_temp", "magic_ATK_min", tempID);
		gear.mATK_max = AF.User.ReadInt ("gear_temp", "magic_ATK_max", tempID);
		gear.crafter = AF.User.ReadInt ("gear_temp", "crafter", tempID);
		gear.price = AF.User.ReadInt("gear_temp","price",tempID);
	}

	public void PutTempInStorage(int ItemID,int ItemCode){
		int TempID = (ItemCode -1) * 4 + ItemID;
		// An empty or missing slot is logged and left alone.
		if(!CheckGearInTemp(ItemID,ItemCode)){
			Debug.Log("Error: gear_temp have no value,read fail");
			return;
		}
		GearClass gear = new GearClass ();
		gear.gearID = AF.User.ReadInt ("gear_temp", "gearID", TempID);
		gear.ATKname = AF.User.ReadInt ("gear_temp", "ATKname", TempID);
		gear.MATKname = AF.User.ReadInt ("gear_temp", "MATKname", TempID);
		gear.ATKmin = AF.User.ReadInt ("gear_temp", "ATKmin", TempID);
		gear.ATKmax = AF.User.ReadInt ("gear_temp", "ATKmax", TempID);
		gear.magic = AF.User.ReadInt ("gear_temp", "magic", TempID);
		gear.mATK_min = AF.User.ReadInt ("gear_temp", "magic_ATK_min", TempID);
		gear.mATK_max = AF.User.ReadInt ("gear_temp", "magic_ATK_max", TempID);
		gear.crafter = AF.User.ReadInt ("gear_temp", "crafter", TempID);
		gear.price = AF.User.ReadInt("gear_temp","price", TempID);

		PutGearInStorage(gear);
		// The slot row is kept and only marked free. PutTempInStorageMagic deletes its row
		// instead.
		AF.User.WriteInt("gear_temp","OnUse",TempID,0);
	}

	/// <summary>
	/// Unlike PutTempInStorage, this does not check OnUse and takes a raw row ID, such as the one
	/// handed out by PutStorageInTempForMagic.
	/// </summary>
	public void PutTempInStorageMagic(int TempID){
		GearClass gear = new GearClass ();
		gear.gearID = AF.User.ReadInt ("gear_temp", "gearID", TempID);
		gear.ATKname = AF.User.ReadInt ("gear_temp", "ATKname", TempID);
		gear.MATKname = AF.User.ReadInt ("gear_temp", "MATKname", TempID);
		gear.ATKmin = AF.User.ReadInt ("gear_temp", "ATKmin", TempID);
		gear.ATKmax = AF.User.ReadInt ("gear_temp", "ATKmax", TempID);
		gear.magic = AF.User.ReadInt ("gear_temp", "magic", TempID);
		gear.mATK_min = AF.User.ReadInt ("gear_temp", "magic_ATK_min", TempID);
		gear.mATK_max = AF.User.ReadInt ("gear_temp", "magic_ATK_max", TempID);
		gear.crafter = AF.User.ReadInt ("gear_temp", "crafter", TempID);
		gear.price = AF.User.ReadInt("gear_temp","price", TempID);

		PutGearInStorage(gear);
		deleteGearInTemp(TempID);
	}

	public void PutStorageInTempForMagic(int storage,int elementID, out int tempID){
		// Taking the highest ID plus one keeps the new row clear of every existing temp row,
		// including the four-per-ItemCode slots.
		tempID = AF.User.Max("gear_temp","ID")+1;
		// Copies the storage row with the three magic fields set to 0, and stores elementID in the
		// last column.
		AF.User.InsertInto ("gear_temp",new string[12]{tempID.ToString(),
			AF.User.ReadInt("gear_storage","gearID",storage).ToString(),AF.User.ReadInt("gear_storage","ATKname",storage).ToString(),AF.User.ReadInt("gear_storage","MATKname",storage).ToString(),
			AF.User.ReadInt("gear_storage","ATKmin",storage).ToString(),AF.User.ReadInt("gear_storage","ATKmax",storage).ToString(),0.ToString(),0.ToString(),0.ToString(),
			AF.User.ReadInt("gear_storage","crafter",storage).ToString(),AF.User.ReadInt("gear_storage","price",storage).ToString(),elementID.ToString()});

		// The storage row is removed only after its values have been copied into the temp row.
		DeleteGearInStorage (storage);
		// Writes elementID into OnUse, so any element ID of 1 or more makes CheckGearInTemp report
		// the row as occupied.
		AF.User.WriteInt ("gear_temp", "OnUse", tempID, elementID);
		NewSpaceMadeInStorage ();
	}

	public bool CheckGearInTemp(int ItemID,int ItemCode){
		int TempID = (ItemCode - 1) * 4 + ItemID;

		// A missing slot is created empty and reported as free.
		if(!AF.User.IDExist("gear_temp",TempID)){
			AF.User.InsertID("gear_temp",TempID);
			AF.User.WriteInt ("gear_temp", "OnUse", TempID, 0);
			return false;
		}

		// Any OnUse value of 1 or more counts as occupied, covering both 1 from PutGearInTemp and
		// element IDs from PutStorageInTempForMagic.
		if (AF.User.ReadInt ("gear_temp", "OnUse", TempID) >= 1) {
			return true;
		}
		return false;
	}

	public void deleteGearInTemp(int tempID){
		AF.User.DeleteLine("gear_temp",tempID);
	}

	/// <summary>
	/// Reads one gear row from the given table into an existing GearClass. Because gear is passed
	/// by ref, the caller sees the new field values.
	/// </summary>
	public void PutDBInGear(string TableName,int ID,ref GearClass gear){
		gear.gearID = AF.User.ReadInt (TableName, "gearID", ID);
		gear.ATKname = AF.User.ReadInt (TableName, "ATKname", ID);
		gear.MATKname = AF.User.ReadInt (TableName, "MATKname", ID);
		gear.ATKmin = AF.User.ReadInt (TableName, "ATKmin", ID);
		gear.ATKmax = AF.User.ReadInt (TableName, "ATKmax", ID);
		gear.magic = AF.User.ReadInt (TableName, "magic", ID);
		gear.mATK_min = AF.User.ReadInt (TableName, "magic_ATK_min", ID);
		gear.mATK_max = AF.User.ReadInt (TableName, "magic_ATK_max", ID);
		gear.crafter = AF.User.ReadInt (TableName, "crafter", ID);
		gear.price = AF.User.ReadInt(TableName,"price",ID);
	}

	public void PutGearInDB(string TableName,int ID,GearClass gear){
		// Deleting any existing row first lets this replace a row as well as add one.
		if(AF.User.IDExist(TableName,ID)){
			AF.User.DeleteLine(TableName,ID);
		}
		AF.User.InsertInto (TableName, new string[11] {ID.ToString(),
			gear.gearID.ToString(),gear.ATKname.ToString(),gear.MATKname.ToString(),gear.ATKmin.ToString(),gear.ATKmax.ToString(),
			gear.magic.ToString(),gear.mATK_min.ToString(),gear.mATK_max.ToString(),gear.crafter.ToString(),gear.price.ToString()});

	}

	public void NewSpaceMadeInStorage(){
		GameObject[] SpaceFinder = GameObject.FindGameObjectsWithTag ("CraftItem");
		foreach(GameObject craft in SpaceFinder){
			craft.GetComponent<CraftControl>().TryFindSpaceInstorage();
		}
	}

	/// <summary>
	/// Whatever occupies the slot goes back to storage before the new gear is read. The old gear is
	/// appended at the end, so storageID still points at the new gear when it is read and deleted.
	/// </summary>
	public void EquipGear(int stuffID,int storageID,int position){
		GearClass TempGear = new GearClass ();
		if (position == 0) {
			//Hand 0
			//旧的
			if(AF.User.IDExist("gear_onuse",stuffID*5 + position)){
				PutDBInGear ("gear_onuse", (stuffID) * 5 + position, ref TempGear);
				PutGearInStorage (TempGear);
			}
			//新的
			PutDBInGear ("gear_storage", storageID, ref TempGear);
			PutGearInDB ("gear_onuse", (stuffID) * 5 + position, TempGear);
			DeleteGearInStorage (storageID);

			int id = TempGear.gearID;
			// Gear IDs at or above GearCode[7] skip the two-hand check.
			// A hand value of 2 marks a two-handed item. It clears the other hand unless the stuff
			// has skill 202 in one of its five skill columns.
			int TwoHand = id >= AF.GearCode[7] ? 0 : AF.Sys.ReadInt("gear","hand",id);
			if(TwoHand==2){
				// Slot 1 is cleared only when it is occupied and the stuff lacks skill 202. If
				// storage is full, UnEquipGear leaves slot 1 in place.
				if(AF.User.IDExist("gear_onuse",stuffID*5 + 1)){
					List<int> skills = new List<int>();
					for(int j=0;j<5;j++){
						if(AF.User.Exist("stuff","skill"+j.ToString(),stuffID)){
							skills.Add(AF.User.ReadInt("stuff","skill"+j.ToString(),stuffID));
						}
					}
					if(!skills.Contains(202)){
						UnEquipGear (stuffID, 1);
					}
				}
			}
		} else if (position == 1) {
			//Hand 1
			//旧的
			if(AF.User.IDExist("gear_onuse",stuffID*5 + position)){
				PutDBInGear ("gear_onuse", (stuffID) * 5 + position, ref TempGear);
				PutGearInStorage (TempGear);
			}
			//新的
			PutDBInGear ("gear_storage", storageID, ref TempGear);
			PutGearInDB ("gear_onuse", (stuffID) * 5 + position, TempGear);
			DeleteGearInStorage (storageID);

			// Equipping slot 1 next to two-handed gear in slot 0 removes the slot 0 gear unless
			// the stuff has skill 202.
			if(AF.User.IDExist("gear_onuse",stuffID*5)){
				int id = AF.User.ReadInt("gear_onuse","gearID",stuffID*5);
				int TwoHand = id >= AF.GearCode[7] ? 0 : AF.Sys.ReadInt("gear","hand",id);
				if(TwoHand==2){
					if(AF.User.IDExist("gear_onuse",stuffID*5)){
						List<int> skills = new List<int>();
						for(int j=0;j<5;j++){
							if(AF.User.Exist("stuff","skill"+j.ToString(),stuffID)){
								skills.Add(AF.User.ReadInt("stuff","skill"+j.ToString(),stuffID));
							}
						}
						if(!skills.Contains(202)){
							UnEquipGear (stuffID, 0);
						}
					}
				}
			}
		} else {
			//Other position, don't care both hand
			//旧的
			if(AF.User.IDExist("gear_onuse",stuffID*5 + position)){
				PutDBInGear ("gear_onuse", (stuffID) * 5 + position, ref TempGear);
				PutGearInStorage (TempGear);
			}
			//新的
			PutDBInGear ("gear_storage", storageID, ref TempGear);
			PutGearInDB ("gear_onuse", (stuffID) * 5 + position, TempGear);
			DeleteGearInStorage (storageID);
		}

		// Registers the new gear's skill under the column "stuff"+stuffID with value 0 if that
		// cell does not exist yet, leaving existing values such as 999 untouched.
		int NewGearSkill = AF.Sys.ReadInt ("gear", "skill", TempGear.gearID);
		if(!AF.User.Exist("stuff_skill","stuff" + stuffID.ToString(),NewGearSkill)){
			AF.User.WriteInt("stuff_skill","stuff" + stuffID.ToString(),NewGearSkill,0);
		}


		// Equipping gear moves tutorial stage 7 on to stage 8.
		if(AF.User.ReadInt("user_data","tutorial",0) == 7){
			AF.User.WriteInt("user_data","tutorial",0,8);
		}
		CheckSkills(stuffID);
	}

	/// <summary>
	/// For each of the stuff's five skills whose stuff_skill value is not 999, it searches all five
	/// equip slots for gear that grants that skill. If none grants it, the matching skill column on
	/// the stuff row is cleared. StuffSkills must return at least five entries.
	/// </summary>
	void CheckSkills(int stuffID){
		List<int> skills = AF.StuffDB.StuffSkills(stuffID);
		for(int i=0;i<5;i++){
			if (AF.User.ReadInt ("stuff_skill", "stuff" + stuffID.ToString (), skills[i]) != 999) {
				bool find = false;
				for(int j=0;j<5;j++){
					if (!AF.User.IDExist ("gear_onuse", stuffID * 5 + j)) {
						continue;
					}
					if (AF.Sys.ReadInt ("gear", "skill", AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + j)) == skills[i]) {
						find = true;
					}
				}
				if (!find) {
					AF.User.WriteNull ("stuff", "skill" + i.ToString (), stuffID);
				}
			}
		}
	}

	public void UnEquipGear(int stuffID,int position){
		if (AF.User.IDExist ("gear_onuse", stuffID * 5 + position)) {
			// When storage already holds as many rows as the capacity in user_data, it shows a
			// message and returns without touching the slot and without running CheckSkills.
			if(AF.User.CountID("gear_storage") >= AF.User.ReadInt("user_data","storage",0)){
				AF.MC.ShowOverallUI(AF.MC.GetString(47),AF.MC.GetString(102),AF.MC.GetString(18));
				return;
			}
			GearClass TempGear = new GearClass ();
			PutDBInGear ("gear_onuse", (stuffID) * 5 + position, ref TempGear);
			AF.User.DeleteLine ("gear_onuse", (stuffID) * 5 + position);
			PutGearInStorage (TempGear);
		}
		// This also runs when the slot is empty.
		CheckSkills(stuffID);
	}

	/// <summary>
	/// Lists the skill of each occupied slot in slot order, so it can hold fewer than five entries
	/// and repeated skills.
	/// </summary>
	public List<int> StuffEquipmentSkill(int stuffID){
		List<int> skills = new List<int>();
		for(int i=0;i<5;i++){
			if(AF.User.IDExist("gear_onuse",stuffID*5 + i)){
				skills.Add (AF.Sys.ReadInt("gear","skill",AF.User.ReadInt("gear_onuse","gearID",stuffID*5 + i)));
			}
		}
		return skills;
	}

	public void UnEquipSkill(int SkillPosition, int stuffID){
		// An empty skill column ends the method, with no gear removed.
		if (!AF.User.Exist ("stuff", "skill" + SkillPosition.ToString (), stuffID)) {
			return;
		}
		int int_skill = AF.User.ReadInt ("stuff", "skill" + SkillPosition.ToString (), stuffID);
		AF.User.WriteNull ("stuff", "skill" + SkillPosition.ToString (), AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail> ().stuffID);
		// Removing skill 201 takes off slot 1 gear whose ID is below GearCode[7].
		if (int_skill == 201) {
			if (AF.User.IDExist ("gear_onuse", stuffID * 5 + 1)) {
				int id = AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + 1);
				if(id < AF.GearCode[7]){
					AF.UI_s.UnEquipGear (stuffID, 1);
				}
			}
		} else if (int_skill == 202) {
			if (AF.User.IDExist ("gear_onuse", stuffID * 5 + 0)) {
				int id = AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + 0);
				if(AF.Sys.ReadInt("gear","hand",id)==2){
					if (AF.User.IDExist ("gear_onuse", stuffID * 5 + 1)) {
						AF.UI_s.UnEquipGear (stuffID, 1);
					}
				}
			} 

			if (AF.User.IDExist ("gear_onuse", stuffID * 5 + 1)) {
				int id = AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + 1);
				if(AF.Sys.ReadInt("gear","hand",id)==2){
					AF.UI_s.UnEquipGear (stuffID, 1);
				}
			}
		} else if (int_skill == 204) {
			if (AF.User.IDExist ("gear_onuse", stuffID * 5 + 0)) {
				int id = AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + 0);
				if(id >= AF.GearCode[7]){
					AF.UI_s.UnEquipGear (stuffID, 0);
				}
			}
		}
	}

	/// <summary>
	/// Toggles AF.Dragable. Leaving drag mode turns off the colliders on Player-tagged objects and
	/// shows the shop buttons and MyGameobjects again. Entering drag mode does the reverse.
	/// </summary>
	public void DragModeStart() {
		if (AF.Dragable) {
			// At tutorial stage 6, leaving drag mode is blocked until the shop_item row 0 has a
			// horse_user value. When it has one, the stage moves to 7 and the Stuff button is
			// unlocked.
			if(AF.User.ReadInt("user_data","tutorial",0)==6){
				if(!AF.User.Exist("shop_item","horse_user",0)){
					return;
				}
				AF.User.WriteInt("user_data","tutorial",0,7);
				AF.MC.SetTutorUI(15);
				tutorial(1);
			}
			AF.Dragable = false;
			moveSprite.sprite = movesIcon [0];
			GameObject[] BoxToClose = GameObject.FindGameObjectsWithTag ("Player");
			foreach (GameObject box in BoxToClose) {
				box.GetComponent<BoxCollider2D> ().enabled = false;
			}
			foreach (Button button in AF.UI_s.ShopItemButtons) {
				button.gameObject.SetActive (true);
			}
			foreach (GameObject g in MyGameobjects) {
				g.SetActive (true);
			}
		} else {
			if(AF.User.ReadInt("user_data","tutorial",0)==6){
				AF.MC.SetTutorUI(14);
			}
			AF.Dragable = true;
			moveSprite.sprite = movesIcon [1];
			foreach (Button button in AF.UI_s.ShopItemButtons) {
				button.gameObject.SetActive (false);
			}
			GameObject[] BoxToClose = GameObject.FindGameObjectsWithTag ("Player");
			foreach (GameObject box in BoxToClose) {
				box.GetComponent<BoxCollider2D> ().enabled = true;
			}
			foreach (GameObject g in MyGameobjects) {
				g.SetActive (false);
			}
		}
	}

	public void GotoAdvanture(){
		// The guards in this method and in GotoShop make repeated calls do nothing, so the page
		// position and the Prefabs lists are not reset twice.
		if(AF.OnAdvanturePage){
			return;
		}
		Advanture.transform.position = Vector3.zero;
		AF.OnAdvanturePage = true;
		foreach(AdvantureControl ac in Adv_UI.GetComponent<UI_advanture>().ACs){
			if(ac != null){
				// Fresh lists are started here so that GotoShop destroys only objects added during
				// this visit.
				ac.Prefabs = new List<GameObject>();
			}
		}
		AF.AC.ResetAudio();
	}

	public void GotoShop(){
		if(!AF.OnAdvanturePage){
			return;
		}
		// Moves the adventure page one screen height up, out of view, and destroys every object
		// the AdventureControls recorded.
		Advanture.transform.position = new Vector3(0,Screen.height,0);
		AF.OnAdvanturePage = false;
		foreach(AdvantureControl ac in Adv_UI.GetComponent<UI_advanture>().ACs){
			if(ac != null){
				foreach(GameObject f in ac.Prefabs){
					Destroy(f);
				}
			}
		}
		AF.AC.ResetAudio();
	}

	public void ResetShopBackground(){
		// Each stored decoration index selects a sprite from its own array, so it must be in range
		// for that array. Both fence layers use the decoration_7 choice.
		Shop_Background[0].sprite = AF.item.Walls[AF.User.ReadInt("user_data","decoration_0",0)];
		Shop_Background[1].sprite = AF.item.Floor0[AF.User.ReadInt("user_data","decoration_1",0)];
		Shop_Background[2].sprite = AF.item.Floor1[AF.User.ReadInt("user_data","decoration_2",0)];
		Shop_Background[3].sprite = AF.item.Floor2[AF.User.ReadInt("user_data","decoration_3",0)];
		Shop_Background[4].sprite = AF.item.Rug[AF.User.ReadInt("user_data","decoration_4",0)];
		Shop_Background[5].sprite = AF.item.Rug[AF.User.ReadInt("user_data","decoration_5",0)];
		Shop_Background[6].sprite = AF.item.Rug[AF.User.ReadInt("user_data","decoration_6",0)];
		Shop_Background[7].sprite = AF.item.fence0[AF.User.ReadInt("user_data","decoration_7",0)];
		Shop_Background[8].sprite = AF.item.fence1[AF.User.ReadInt("user_data","decoration_7",0)];
	}

	public void ShowBossClicked(){
		if(AF.EC.Onevent){
			return;
		}
		CharacterSpeak CS = AF.MC.Boss.GetComponent<CharacterSpeak>();
		CS.DestroySpeek();
		// The integer overload of Random.Range excludes its maximum, so one of the strings 226 to
		// 231 is picked.
		CS.Speak(AF.MC.GetString(Random.Range(226,232)),1f,true);
	}

	public void PetOnClick(){
		if(AF.EC.Onevent){
			return;
		}
		int petLevel = AF.User.ReadInt("user_data","Pet",0);
		// Values 0 to 29 give a 30 percent chance of a coin, which adds 1 or 2 money because the
		// integer Random.Range excludes 3. Otherwise the pet speaks. In both cases pet level 4 and
		// above switches to the other sounds.
		int rand = Random.Range(0,100);
		if(rand < 30){
			GameObject coin = Instantiate (PetCoin, AF.MC.Pet.transform.position - new Vector3 (0f, 5f), Quaternion.identity);
			AF.MC.PlayAudio(coin.GetComponent<AudioSource>());
			if(petLevel < 4){
				AF.MC.PlayAudio(AF.item.AudioShop[4].GetComponent<AudioSource>());
			}else{
				AF.MC.PlayAudio(AF.item.AudioShop[6].GetComponent<AudioSource>());
			}
			AF.MC.setmoney(AF.MC.getmoney()+Random.Range(1,3));
		}else if(petLevel < 4){
			AF.MC.Pet.GetComponent<CharacterSpeak>().Speak(AF.MC.GetString(279),1f,true);
			AF.MC.PlayAudio(AF.item.AudioShop[3].GetComponent<AudioSource>());
		}else{
			AF.MC.Pet.GetComponent<CharacterSpeak>().Speak(AF.MC.GetString(280),1f,true);
			AF.MC.PlayAudio(AF.item.AudioShop[5].GetComponent<AudioSource>());
		}
	}

	public void ShowClock(){
		if(AF.EC.Onevent){
			return;
		}
		GameObject c = Instantiate(Clock,ShopItemButtons[26].transform.position,Quaternion.identity);
		c.transform.SetParent(ShopItemButtons[26].transform);
		// Hour and minute are not zero-padded, so 9:05 shows as "9:5".
		c.GetComponentInChildren<Text>().text = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString();
	}
}
