/*
 * Runs one crafting machine in the shop. It keeps this machine's queue in the user's
 * "CraftingList" table and crafts the head entry while a progress value grows each frame. When
 * progress completes, it turns the entry into materials or a gear. PutNewThingsIntoCraft appends
 * to the queue and SetCraftingItem starts the head entry. Update advances craft_rate and calls
 * GenerateCraftResult at 1, which rewards the worker and calls Reorder_CraftList to drop the head
 * and start the next entry. A finished gear that finds storage full is parked in a per-machine
 * holding slot until TryPutTempInStorage moves it out, while machine kind 4 skips the timed
 * crafting in Update, StartWorking and StopWorking and leads to the adventure screens instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CraftControl : MonoBehaviour {
	
	public GameObject stuff;
	public GameObject LP;
	public GameObject bar;
	public GameObject bar_rate;
	public GameObject bar1;
	public GameObject bar1_rate;
	public GameObject AdvSuccess;
	public GameObject AdvFailed;
	/// <summary>
	/// Progress of the current craft from 0 to 1; Update draws it as the bar's x-scale and finishes
	/// the craft once it reaches 1.
	/// </summary>
	public float craft_rate;
	/// <summary>
	/// ItemCode picks the machine kind and ItemID which machine of that kind; together they form
	/// the CraftingList key AF.ItemName[ItemCode]+ItemID and the holding-slot index
	/// (ItemCode-1)*4+ItemID, e.g. code 2 with id 1 gives slot 5.
	/// </summary>
	public int ItemCode, ItemID;

	/// <summary>
	/// Worker attribute value and the gear's waiting time, both set in SetCraftingItem and passed
	/// to craftspeed on every running frame.
	/// </summary>
	private int StuffPoint, WaitingTime;
	/// <summary>
	/// True only while a queued entry is timing; SetCraftingItem refuses to start another while it
	/// is set.
	/// </summary>
	public bool crafting;
	
	/// <summary>
	/// StuffID is the worker assigned to this machine, read from shop_item; GearID holds the queue
	/// head for non-magic machines.
	/// </summary>
	public int StuffID, GearID;
	GearClass gear;

	public SpriteRenderer display;
	/// <summary>
	/// Root of the machine's working display, hidden when the queue is empty or work stops.
	/// </summary>
	public GameObject Base;

	public void Click() {

		// For the adventure machine, a click while busy opens the adventure screen until
		// craft_rate reaches 1, then shows the result for this ItemID; any other click opens the
		// craft panel.
		if (ItemCode == 4 && this.crafting) {
			if (this.craft_rate < 1) {
				AF.UI_s.GotoAdvanture();
				return;
			}

			AF.UI_s.Adv_UI.GetComponent<UI_advanture>().CallAdvantureResult(ItemID);
			return;
		}
		this.CrafteUIDisplay();
	}

	public void StartWorking() {

		// The adventure machine only gets its idle character and horse animations; none of the
		// crafting setup below applies to it.
		if (ItemCode == 4) {
			//play the animation to adv...
			this.stuff.GetComponent<CharacterAnimator>().Animate_start(1f, "idle");
			this.GetComponentInChildren<HorseAnimator>().Horse_act("idle");
			return;
		}

		// If a finished gear was left in the holding slot, the machine shows it with a full bar
		// and a stopped animation instead of starting the queue, then tries to move it to storage.
		if (AF.UI_s.CheckGearInTemp(this.ItemID, this.ItemCode)) {

			this.Base.SetActive(true);

			this.craft_rate = 1f;
			this.bar_rate.transform.localScale = new Vector3(1f, 1f, 1f);

			//create the item on display
		    if (ItemCode==3) {
				// Magic results use the outlined holding-slot display, whose colour comes from the
				// slot's stored magic value.
				this.CreateOnDisplayOfTemp(AF.User.ReadInt("gear_temp", "gearID", (this.ItemCode - 1) * 4 + this.ItemID));
			} else {
				this.CreateOnDisplay(AF.User.ReadInt("gear_temp", "gearID", (this.ItemCode - 1) * 4 + this.ItemID));
			}
			
			this.SetWorkingAnimate(false);

			this.TryPutTempInStorage();
		} else {
			this.SetCraftingItem();
		}

	}

	public void StopWorking() {

		// Stopping discards progress: craft_rate goes back to 0, so the head entry restarts from
		// the beginning when SetCraftingItem runs again.
		if (ItemCode == 4) {
			return;
		}

		if (crafting) {
			crafting = false;
			craft_rate = 0f;
			this.Base.SetActive(false);
			//stop the machine animation
			this.SetWorkingAnimate(false);
		}
	}

	void Update () {


		// The finish check runs before the shop_running test, so a craft that already reached 1
		// still resolves while the shop is paused; crafting is cleared first so
		// GenerateCraftResult runs once.
		if (this.craft_rate >= 1f && crafting && ItemCode!=4) {
			crafting = false;
			this.craft_rate = 1f;
			GenerateCraftResult();
		} else {
			bar_rate.transform.localScale = new Vector3(this.craft_rate, 1f, 1f);
			bar_rate.GetComponent<SpriteRenderer>().color = Color.green;
		}

		if (!AF.shop_running) return;

		if (ItemCode == 4) {
			return;
		}
			
		if (crafting) {
			// Each frame adds deltaTime divided by craftspeed, so with a craftspeed of 20 the bar
			// fills after about 20 seconds of running shop time.
			this.craft_rate += Time.deltaTime/AF.fomula.craftspeed(this.StuffPoint, this.WaitingTime);
		}

	}

	public void SetCraftingItem() {

		if (crafting) return;

		if (stuff == null)  return;

		// A finished gear held for want of room comes first: nothing new starts until it is moved.
		if (AF.UI_s.CheckGearInTemp(this.ItemID, this.ItemCode)) return;

		// Slot 0 of this machine's CraftingList row is the queue head; an empty queue hides the
		// machine and refreshes the panel if the panel is showing this machine.
		if (AF.User.Exist("CraftingList", AF.ItemName[this.ItemCode]+ItemID.ToString(), 0)) {
			//some gear are waiting to craft, set the display on this item
			this.GearID = AF.User.ReadInt("CraftingList", AF.ItemName[this.ItemCode]+ItemID.ToString(), 0);
		} else {
			//nothing ele
			//turn off this item UI until new thing is added
			this.Base.SetActive(false);
			//stop the animation
			if (AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this) AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();
			this.SetWorkingAnimate(false);
			return;
		}

		//check this item's code
		if (ItemCode == 3) {
			
			// For the magic lab the queue holds holding-slot indices, not gear IDs, so the sprite
			// and waiting time are looked up through gear_temp, and speed uses attribute 3.
			this.Base.SetActive(true);

			//get the user's stuff ID and set the craft speed
			this.StuffID = AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode] + "_user", this.ItemID);
			
			//demostrate the crafting items
			this.CreateOnDisplay(AF.User.ReadInt("gear_temp", "gearID", AF.User.ReadInt("CraftingList", "magic" + ItemID.ToString(), 0)));

			//calculate the craft speed
			this.StuffPoint = AF.User.ReadInt("stuff", AF.Attribute[3], this.StuffID);
			
			this.WaitingTime = AF.Sys.ReadInt("gear", "waiting", AF.User.ReadInt("gear_temp", "OnUse", AF.User.ReadInt("CraftingList", AF.ItemName[this.ItemCode] + ItemID.ToString(), 0)));

			// A BossSkills1 value scales the waiting time down: 3 halves it, 2 keeps 70%, 1 keeps
			// 80% and any other value 90%, truncated to int; e.g. 100 at level 2 gives 70.
			if (AF.User.Exist("user_data", "BossSkills1", 0)) {
				int i = AF.User.ReadInt("user_data", "BossSkills1", 0);
				if (i == 3) {
					this.WaitingTime = (int)(this.WaitingTime*0.5f);
				} else if (i == 2) {
					this.WaitingTime = (int)(this.WaitingTime*0.7f);
				} else if (i == 1) {
					this.WaitingTime = (int)(this.WaitingTime*0.8f);
				} else {
					this.WaitingTime = (int)(this.WaitingTime*0.9f);
				}
			}

			// Progress restarts at 0 each time a new head entry starts.
			this.craft_rate = 0f;
			this.crafting = true;
			
			if (AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this) AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();

			//start the animation
			this.SetWorkingAnimate(true);
		} else {
			
			// Non-magic machines queue gear IDs directly, so GearID serves as both the displayed
			// sprite and the key for the waiting time.
			this.Base.SetActive(true);
			
			//get the user's stuff ID and set the craft speed
			this.StuffID = AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode] + "_user", this.ItemID);
			
			//demostrate the crafting items
			this.CreateOnDisplay(this.GearID);

			//calculate the craft speed
			if (ItemCode == 0) {
				// Furnace (code 0) uses attribute 4, and codes 1 and 2 use attribute code. This
				// matches the attribute that gains experience in CreateAttributeAdd.
				this.StuffPoint = AF.User.ReadInt("stuff", AF.Attribute[4], this.StuffID);
			} else {
				this.StuffPoint = AF.User.ReadInt("stuff", AF.Attribute[this.ItemCode], this.StuffID);
			}

			this.WaitingTime = AF.Sys.ReadInt("gear", "waiting", this.GearID);

			// Same BossSkills1 reduction as in the magic branch.
			if (AF.User.Exist("user_data", "BossSkills1", 0)) {
				int i = AF.User.ReadInt("user_data", "BossSkills1", 0);
				if (i == 3) {
					this.WaitingTime = (int)(this.WaitingTime*0.5f);
				} else if (i == 2) {
					this.WaitingTime = (int)(this.WaitingTime*0.7f);
				} else if (i == 1) {
					this.WaitingTime = (int)(this.WaitingTime*0.8f);
				} else {
					this.WaitingTime = (int)(this.WaitingTime*0.9f);
				}
			}

			this.craft_rate = 0f;
			this.crafting = true;

			if (AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this) AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayCraftingGears();

			//start the animation
			this.SetWorkingAnimate(true);
		}

	}

	/// <summary>
	/// The sprite is taken from AF.item.GearList by gear ID; on the magic lab the outline colour
	/// comes from the head's OnUse value, e.g. 1014 gives (1014-1001)%6 = 1, the second MagicColor
	/// entry.
	/// </summary>
	void CreateOnDisplay(int gearID) {
		display.enabled = true;
		this.display.sprite = AF.item.GearList[gearID];
		if (ItemCode == 3) {
			display.GetComponent<SpriteOutline>().enabled = true;
			int m = AF.User.ReadInt("gear_temp", "OnUse", AF.User.ReadInt("CraftingList", "magic" + ItemID.ToString(), 0));
			int i = (m-1001)%6;
			display.GetComponent<SpriteOutline>().color = (AF.MagicColor[i]/255);
		}
	}

	/// <summary>
	/// Used when showing a parked gear; the outline colour index is the magic value stored at slot
	/// (ItemCode-1)*4+ItemID, minus 1.
	/// </summary>
	void CreateOnDisplayOfTemp(int gearID) {
		display.enabled = true;
		this.display.sprite = AF.item.GearList[gearID];
		display.GetComponent<SpriteOutline>().enabled = true;
		int m = AF.User.ReadInt("gear_temp", "magic", (this.ItemCode - 1) * 4 + this.ItemID)-1;
		display.GetComponent<SpriteOutline>().color = (AF.MagicColor[m]/255);
	}

	/// <summary>
	/// Removes the queue head by shifting every later entry down one and nulling the last: [a,b,c]
	/// becomes [b,c,c], then [b,c]. It then clears the display and progress and starts the new
	/// head, or idles the machine if none is left.
	/// </summary>
	public void Reorder_CraftList() {
		display.enabled = false;
		this.craft_rate = 0f;
		int count = AF.User.Count("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString());
		//move one forward
		for (int i=1 ; i<count ; i++) {
			AF.User.WriteInt("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), i-1, AF.User.ReadInt("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), i));
		}
		AF.User.WriteNull("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), count-1);
		this.SetCraftingItem();
	}

	/// <summary>
	/// The luck rate picks the effect and feeds every stat and quantity formula below: above 1.2
	/// plays the first shop effect and sound, below 0.7 the second one raised 10 units, in between
	/// neither.
	/// </summary>
	void GenerateCraftResult() {

		//generate the crafted object, whether gear or model
		float LUKrate = AF.fomula.LukRateCalculate(this.StuffID);

		if (LUKrate > 1.2f) {
			Instantiate(AF.item.Partical_Shop[1], this.LP.transform.position, Quaternion.identity);
			GameObject g = Instantiate(AF.item.AudioShop[1], this.LP.transform.position, Quaternion.identity);
			
			AF.MC.PlayAudio(g.GetComponent<AudioSource>());
		} else if (LUKrate < 0.7f) {
			Instantiate(AF.item.Partical_Shop[2], (this.LP.transform.position)+(new Vector3(0f,10f,0f)), Quaternion.identity);
			GameObject g = Instantiate(AF.item.AudioShop[2], this.LP.transform.position, Quaternion.identity);
			AF.MC.PlayAudio(g.GetComponent<AudioSource>());
		}
		//stop the machine animation
		this.SetWorkingAnimate(false);

		if (ItemCode == 3) {
			//create a magic item

			gear = new GearClass();
			// The head entry is a holding-slot index; the gear is rebuilt from that slot, and the
			// slot is deleted before the result is placed.
			int Local_id = AF.User.ReadInt("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), 0);
			AF.UI_s.PutTempInGear(ref gear, Local_id);
			gear.magic = AF.User.ReadInt("gear_temp", "OnUse", Local_id)-1000;

			// time starts at 1 and counts how often magic wraps past 6: a magic of 14 becomes 8
			// and then 2, with time 3; time is passed on to the mATK formulas.
			int time = 1;
			AF.UI_s.deleteGearInTemp(Local_id);
			while (gear.magic>6) {
				gear.magic-=6;
				time++;
			}

			// Gear IDs from GearCode[10] up to but not including GearCode[11] use the ring formula
			// and all others use MATKcalculate; both also take this machine's shop_item level.
			if (gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10]) {
				AF.fomula.RingSecondCalculate(gear.gearID, StuffID, AF.User.ReadInt("shop_item", AF.ItemName[ItemCode], ItemID), LUKrate, out gear.mATK_min, out gear.mATK_max, time);
			} else {
				AF.fomula.MATKcalculate(gear.gearID, StuffID, AF.User.ReadInt("shop_item", AF.ItemName[ItemCode], ItemID), LUKrate, out gear.mATK_min, out gear.mATK_max, time);
			}
			gear.crafter = this.StuffID;
			AF.fomula.GearNameSetter(ref gear);
			AF.fomula.PriceCalculate(ref gear);

			string EI = AF.fomula.GearNameGenerater(gear);

			// The info line is tinted with the colour for the folded magic value.
			AF.MC.RenewInfoColor(AF.User.ReadString("stuff", "Name", this.StuffID) + AF.MC.GetString(87) + EI + "!", AF.MagicColor[gear.magic-1]/255f);

			//put it in the storage
			if (AF.User.ReadInt("user_data", "storage", 0)>AF.User.Count("gear_storage", "ID")) {
				// There is room when the user_data storage capacity exceeds the stored gear count;
				// the gear then goes straight in with a +1 popup, and the queue moves on.
				AF.UI_s.PutGearInStorage(gear);
				this.CreateItemPlus(gear.gearID, 1, gear.magic, false);
				this.Reorder_CraftList();

				
			} else {
				// With storage full, the gear is parked in this machine's holding slot and a red
				// notice follows.
				AF.UI_s.PutGearInTemp(gear, this.ItemID, this.ItemCode);
				// The magic lab advances its queue even when the result goes to the holding slot;
				// the next entry waits until the slot is emptied.
				this.Reorder_CraftList();
				AF.MC.RenewInfoColor(AF.MC.GetString(287), Color.red);
			}

		} else if (this.GearID < AF.GearCode[3] || this.GearID >= AF.GearCode[11]) {

			//if the item is material or not a gear...
			
			int normalNumber=0, specialNumber=0;
			// Gear IDs below GearCode[3] or from GearCode[11] up count as materials: the formula
			// splits the yield into normalNumber of this item and specialNumber of its grow
			// product.
			AF.fomula.MaterialQuantityCalculate(this.StuffID, AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode], this.ItemID), LUKrate, out normalNumber, out specialNumber);
			AF.MC.ChangeValue("material", "number", this.GearID, normalNumber);
			this.CreateItemPlus(this.GearID, normalNumber, 0, false);

			// specialNumber is a bonus amount of the gear's "grow" product, shown half a second after
			// the main amount.
			int NewGEAR = AF.Sys.ReadInt("gear", "grow", this.GearID);
			AF.MC.ChangeValue("material", "number", NewGEAR, specialNumber);
			AF.MC.ChangeValue("CraftAvailable", "available", this.GearID, normalNumber);

			if (specialNumber>0) {
				AF.MC.ChangeValue("CraftAvailable", "available", NewGEAR, specialNumber);
				StartCoroutine(this.CreateItemPlusDelay(NewGEAR, specialNumber, 0, true));
				// The info message names the bonus part only when specialNumber is positive.
				AF.MC.RenewInfo(AF.User.ReadString("stuff", "Name", this.StuffID) + AF.MC.GetString(86) + normalNumber.ToString() + AF.MC.GetString(88) + AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], this.GearID) + AF.MC.GetString(89) + specialNumber.ToString() + AF.MC.GetString(88) + AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], NewGEAR) + "!");
			} else {
				AF.MC.RenewInfo(AF.User.ReadString("stuff", "Name", this.StuffID) + AF.MC.GetString(86) + normalNumber.ToString() + AF.MC.GetString(88) + AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], this.GearID) + "!");
			}

			//change the CraftingList order
			this.Reorder_CraftList();
			//refresh the item detail list's quantity
			if (AF.UI_s.Craft_UI.activeSelf && AF.UI_s.Craft_gear.activeSelf && AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC == this) AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayGear(AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().DisplayingGearID);

			//record the number of crafted item with this gear
			int CFC = AF.fomula.GearCode(this.GearID);
			// Crafted amounts are also tallied per gear code under this machine kind's column.
			AF.MC.ChangeValue("CraftGearCodeAvailable", AF.ItemName[this.ItemCode], CFC, normalNumber);

			//refresh the UI if Craft UI is on
			if (AF.UI_s.Craft_UI.activeSelf) AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().AvailableGearDisplay.ResetButtonsColor();

		} else {

			//all the gears, but magic
			gear = new GearClass();

			// Ordinary gear gets its attack from RingFirstCalculate in the ring ID range and from
			// ATKcalculate otherwise.
			gear.gearID = this.GearID;

			if (GearID < AF.GearCode[11] && GearID >= AF.GearCode[10]) {
				AF.fomula.RingFirstCalculate(this.GearID, this.StuffID, AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode], this.ItemID), LUKrate, out gear.ATKmin, out gear.ATKmax);
			} else {
				AF.fomula.ATKcalculate(this.GearID, this.StuffID, AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode], this.ItemID), LUKrate, out gear.ATKmin, out gear.ATKmax);
			}

			gear.crafter = this.StuffID;
			AF.fomula.GearNameSetter(ref gear);
			AF.fomula.PriceCalculate(ref gear);

			string EI = AF.fomula.GearNameGenerater(gear);

			AF.MC.RenewInfo(AF.User.ReadString("stuff", "Name", this.StuffID) + AF.MC.GetString(86) + EI + "!");
			
			//put it in the storage
			if (AF.User.ReadInt("user_data", "storage", 0)>AF.User.Count("gear_storage", "ID")) {
				AF.UI_s.PutGearInStorage(gear);
				this.CreateItemPlus(gear.gearID, 1, 0, false);
				this.Reorder_CraftList();
				
			} else {
				// Here the queue head stays in place while the gear is parked, so the machine
				// idles with that entry still first.
				AF.UI_s.PutGearInTemp(gear, this.ItemID, this.ItemCode);
			}
			
			// CraftAvailable and the gear-code tally each grow by 1 whether the gear went to
			// storage or to the holding slot.
			AF.MC.ChangeValue("CraftAvailable", "available", this.GearID, 1);
			
			//record the number of crafted item with this gear
			int CFC = AF.fomula.GearCode(this.GearID);
			AF.MC.ChangeValue("CraftGearCodeAvailable", AF.ItemName[this.ItemCode], CFC, 1);
			
			//tutorial - craft sword
			if (AF.User.ReadInt("user_data", "tutorial", 0) == 4) {
				// At tutorial step 4, finishing a gear moves the tutorial on.
				AF.MC.StopShowingTutor();
				AF.MC.ShowTutorial(10, 11);
				AF.UI_s.tutorial(3);
			}
		}

		//play the sound
		GameObject SE = Instantiate(AF.item.AudioShop[0], this.LP.transform.position, Quaternion.identity);
		// Every branch ends with the finish sound and the worker's experience gain.
		AF.MC.PlayAudio(SE.GetComponent<AudioSource>());
		
		//create the experience
		StartCoroutine(this.CreateAttributeAdd());
	}

	public void CrafteUIDisplay() {
		AF.UI_s.Craft_UI.SetActive(true);
		// The panel's machine, kind and id are set first, so the panel is pointed at this machine
		// by the time Reset runs.
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().CC = this;
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode = this.ItemCode;
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID = this.ItemID;
		AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().Reset();
	}

	public void PutNewThingsIntoCraft(int gearID, int elementID) {
	
		if (stuff == null) return;
		
		// The new entry is appended at index i, the current queue length; when i is 0 the queue
		// was empty, so crafting starts at once.
		int i = AF.User.Count("CraftingList", AF.ItemName[this.ItemCode] + ItemID.ToString());

		if (this.ItemCode == 3) {
			int m=0;
			// For the magic lab the storage gear moves into a holding slot first, and that slot
			// index m is queued in place of a gear ID.
			AF.UI_s.PutStorageInTempForMagic(gearID, elementID, out m);
			AF.User.WriteInt("CraftingList", AF.ItemName[this.ItemCode] + ItemID.ToString(), i, m);
		} else {
			// Non-magic entries make sure row i exists in CraftingList before writing to it.
			if (!AF.User.IDExist("CraftingList", i)) {
				AF.User.InsertID("CraftingList", i);
			}
			AF.User.WriteInt("CraftingList", AF.ItemName[this.ItemCode] + ItemID.ToString(), i, gearID);
		}

		if (i == 0) this.SetCraftingItem();
	}

	public void TryPutTempInStorage() {
		
		//if there is something left in the temp? or empty the temp if there is too much vacant in storage...
		if (!AF.UI_s.CheckGearInTemp(this.ItemID, this.ItemCode)) return;

		//if the storage has space, empty the temp into it
		if (AF.User.ReadInt("user_data", "storage", 0) > AF.User.Count("gear_storage", "ID")) {
		} else {
			return;
		}

		// The queue is reordered only after the held gear has actually been moved; the magic lab's
		// moved on already when the gear was held, and its next entry starts now.
		AF.UI_s.PutTempInStorage(this.ItemID, this.ItemCode);
		if (ItemCode != 3) Reorder_CraftList(); else SetCraftingItem();
	}

	public void TryFindSpaceInstorage() {
		//check if it is the same machine first
		if (AF.UI_s.CheckGearInTemp(this.ItemID, this.ItemCode)) {
			TryPutTempInStorage();
		}
	}

	void CreateItemPlus(int GEARID, int number, int magic, bool special) {
		// Spawns a "+ number" popup at the machine, parented under the UI root; a magic value
		// above 0 turns on an outline tinted MagicColor[magic-1], and special turns the text
		// green.
		GameObject g = Instantiate(AF.UI_s.ItemPlusPrefab, this.Base.transform.position, Quaternion.identity);
	
		g.transform.SetParent(AF.UI_s.transform);
		g.GetComponentInChildren<SpriteRenderer>().sprite = AF.item.GearList[GEARID];
		g.GetComponentInChildren<Text>().text = "+ " + number.ToString();
		
		if (magic > 0) {
			g.GetComponentInChildren<SpriteOutline>().enabled = true;
			g.GetComponentInChildren<SpriteOutline>().color = AF.MagicColor[magic-1]/255;
		}
		
		if (special) {
			g.GetComponentInChildren<Text>().color = Color.green;
		}
	}

	IEnumerator CreateItemPlusDelay(int GEARID, int number, int magic, bool special) {
		// Waits half a second, so the bonus popup appears after the main one.
		yield return new WaitForSeconds(0.5f);
		this.CreateItemPlus(GEARID, number, magic, special);
	}

	IEnumerator CreateAttributeAdd() {
		// Experience goes to the attribute matching the machine kind, with the furnace using
		// attribute 4 and the others their own code; an ItemCode outside 0 to 3 falls back to
		// attribute 0.
		int AtrributeID = 0;
		switch (this.ItemCode) {
		case 0: AtrributeID=4;break;
		case 1: AtrributeID=1;break;
		case 2: AtrributeID=2;break;
		case 3: AtrributeID=3;break;
		}

		int AddPoint=0;
		int ItemLevel = AF.User.ReadInt("shop_item", AF.ItemName[this.ItemCode], this.ItemID);
		// The machine's shop_item level sets the gain: 1 point at level 0, 3 at level 1 and 5 at
		// any other level.
		switch (ItemLevel) {
		case 0: AddPoint=1;break;
		case 1: AddPoint=3;break;
		default:AddPoint=5;break;
		}
		
		int EXP = AF.User.ReadInt("stuff", AF.Attribute[AtrributeID]+"_EXP", this.StuffID);
		int AttributePoint = AF.User.ReadInt("stuff", AF.Attribute[AtrributeID], this.StuffID);
		
		int NewEXP = EXP + AddPoint;
		int RealAdd = 0;
		// Carries experience over into attribute points: with 8 stored, 5 added and an Exp of 10
		// for the current value, 13 becomes 3 and the attribute rises by 1; Exp is rechecked at
		// each new value.
		while (NewEXP >= AF.fomula.Exp(AttributePoint)) {
			NewEXP-=AF.fomula.Exp(AttributePoint);
			AttributePoint+=1;
			RealAdd++;
		}
		
		AF.User.WriteInt("stuff", AF.Attribute[AtrributeID]+"_EXP", this.StuffID, NewEXP);
		
		// Only a real level-up writes the attribute and, after a one-second wait, shows its name
		// with the gain.
		if (RealAdd>0) {
			AF.User.WriteInt("stuff", AF.Attribute[AtrributeID], this.StuffID, AttributePoint);
			//show the attribute increase
			yield return new WaitForSeconds(1.0f);
			GameObject g = Instantiate(AF.item.AttributeAdd, this.Base.transform.position, Quaternion.identity);
			g.transform.SetParent(AF.UI_s.transform);
			g.GetComponent<Text>().text = AF.Attribute[AtrributeID];
			(g.transform.FindChild("Text")).GetComponent<Text>().text = "+" + RealAdd;
		}
	}

	public void SetWorkingAnimate(bool start) {

		// Each machine kind drives its own animator component, calling reset when starting and
		// close when stopping; an ItemCode outside 0 to 4 changes nothing.
		if (start) {

			switch (ItemCode) {
			case 0://furnace
				this.GetComponent<FurnaceAnimator>().reset();
				break;
			case 1://forge
				this.GetComponent<ForgeAnimator>().reset();
				break;
			case 2://craft table
				this.GetComponent<CraftTableAnimator>().reset();
				break;
			case 3://magic lab
				this.GetComponent<MagicAnimator>().reset();
				break;
			case 4://adv
				this.GetComponent<HayAnimator>().reset();
				break;
			}

		} else {

			switch (ItemCode) {
			case 0://furnace
				this.GetComponent<FurnaceAnimator>().close();
				break;
			case 1://forge
				this.GetComponent<ForgeAnimator>().close();
				break;
			case 2://craft table
				this.GetComponent<CraftTableAnimator>().close();
				break;
			case 3://magic lab
				this.GetComponent<MagicAnimator>().close();
				break;
			case 4://adv
				this.GetComponent<HayAnimator>().close();
				break;
			}
		}
		
	}

	public void SetAdvanture(int AdvID) {
		// Records the chosen adventure on AdvantureControl, then starts this machine's working
		// animation.
		this.GetComponent<AdvantureControl>().AdvID = AdvID;
		this.SetWorkingAnimate(true);
	}
}
