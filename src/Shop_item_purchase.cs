/*
 * Sells five items, up to four copies each, and four upgradable chests, charging game money and
 * spawning what is bought. OnEnable and every purchase call Reset, which rebuilds the nine rows
 * from shop_item records and then gates the buttons by tutorial state. Purchase checks limits and
 * money, writes the record, creates the object through ShopItemGenerator and advances tutorial
 * states 0, 1 and 5.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop_item_purchase : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public List<Text> Descriptions;
	public List<Text> Prices;
	public List<Button> Buttons;
	public List<Image> Displays;
	public GameObject Scrollbar;
	private float MyPositionX;
	private float MyPositionY=106;
	private bool Scrollable;
	private float DragFromY;
	
	private float scroll;
	// Update is called once per frame
	void Update () {
		if (Scrollable == false)
			return;
		scroll = Input.GetAxis("Mouse ScrollWheel");
		
		if(scroll>0){//up
			Scrollbar.GetComponent<Scrollbar>().value-=scroll;
		}
		else if (scroll<0){//down
			Scrollbar.GetComponent<Scrollbar>().value-=scroll;
		}
		// Y = 106 + value*(height - 245), the same mapping the other shop lists use.
		this.transform.position = new Vector3(MyPositionX, MyPositionY+Scrollbar.GetComponent<Scrollbar>().value*(this.gameObject.GetComponent<RectTransform>().sizeDelta.y-245),90);
	}
	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;
	}
	public void OnDrag(PointerEventData eventData){
		Scrollbar.GetComponent<Scrollbar>().value -= (DragFromY - eventData.position.y) / (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 245f) / 100f;
	}
	public void OnEndDrag(PointerEventData eventData) {
	}
	
	void OnEnable () {
		Reset();
	}
	void Reset(){
		Scrollable = true;
		scroll = 0;
		// Rows 0 to 4 are the items in AF.ItemName; rows 5 to 8 are chests 0 to 3, drawn in
		// Displays[i-5].
		for (int i = 0; i < 9; i++) {
			bool purchased=true;
			if (i < 5) {
				int times=0;
				// times counts owned copies across the four slots; the price scales with it, so a
				// base of 100 with two owned shows 300.
				for (int j=0;j<4;j++){
					if (!AF.User.Exist ("shop_item", AF.ItemName[i], j)) {
						purchased = false;
					}else{
						times++;
					}
				}
				if (purchased) {
					Descriptions[i].text = "<size=20>"+AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7) + "</size>"+"\n" +AF.Sys.ReadString("Shop_item_purchase","detail" + AF.Lang [AF.LanguageSetting], 7);
					Prices[i].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7);
					Prices[i].transform.parent.GetComponent<Button> ().interactable = false;
				}else{
					Descriptions[i].text = "<size=20>"+AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], i) + "</size>"+"\n" +AF.Sys.ReadString("Shop_item_purchase","detail" + AF.Lang [AF.LanguageSetting], i);
					// This branch leaves button state to the tutorial gating below.
					Prices[i].text = (AF.Sys.ReadInt("Shop_item_purchase", "price", i)*(times+1)).ToString ();
				}
			} else {
				// -1 means the chest is not built; otherwise it holds the stored upgrade level,
				// maxed at 4.
				int levelchest = -1;
				if (!AF.User.Exist ("shop_item", "chest", i-5)) {
					purchased = false;
				} else {
					levelchest = (AF.User.ReadInt("shop_item", "chest", i-5));
					if (levelchest >= 4) {
						purchased = true;
					}else{
						purchased = false;
					}
				}
				if (purchased) {
					Displays[i-5].sprite = AF.item.GearList[1125];
					Descriptions[i].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7) + "</size>"+"\n" + AF.Sys.ReadString("Shop_item_purchase","detail" + AF.Lang [AF.LanguageSetting], 7);
					Prices[i].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7);
					Prices[i].transform.parent.GetComponent<Button> ().interactable = false;
				}else{
					if (levelchest==-1){
						Displays[i-5].sprite = AF.item.GearList[1121];
						Descriptions[i].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 5) + "</size>"+"\n" +AF.Sys.ReadString("Shop_item_purchase","detail" + AF.Lang [AF.LanguageSetting], 5);
						Prices[i].text = AF.Sys.ReadInt("Shop_item_purchase","price",5).ToString ();
						Prices[i].transform.parent.GetComponent<Button> ().interactable = true;
					}else{
						// The sprite follows the level: level 2 shows GearList[1124] and costs
						// three times the row-6 base, while a maxed chest shows 1125.
						Displays[i-5].sprite = AF.item.GearList[1121+levelchest+1];
						Descriptions[i].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 6) + "</size>"+"\n" +AF.Sys.ReadString("Shop_item_purchase","detail" + AF.Lang [AF.LanguageSetting], 6);
						Prices[i].text = (AF.Sys.ReadInt("Shop_item_purchase", "price", 6)*(levelchest+1)).ToString ();
						Prices[i].transform.parent.GetComponent<Button> ().interactable = true;
						
					}
				}
			}
		}
		// In tutorial states 0, 1 and 5 one button stays clickable until that step's purchase
		// exists; any other state enables every button.
		if (AF.User.ReadInt ("user_data", "tutorial", 0) == 0) {
			foreach (Button b in Buttons) {
				b.interactable = false;
			}
			Buttons [2].interactable = true;
			if (AF.User.Exist ("shop_item", "handwork", 0)) {
				Buttons [2].interactable = false;
			}
		} else if (AF.User.ReadInt ("user_data", "tutorial", 0) == 1) {
			foreach (Button b in Buttons) {
				b.interactable = false;
			}
			Buttons [5].interactable = true;
			if (AF.User.Exist ("shop_item", "chest", 0)) {
				Buttons [5].interactable = false;
			}
		} else if (AF.User.ReadInt ("user_data", "tutorial", 0) == 5) {
			foreach (Button b in Buttons) {
				b.interactable = false;
			}
			Buttons [4].interactable = true;
			if (AF.User.Exist ("shop_item", "horse", 0)) {
				Buttons [4].interactable = false;
			}
		} else {
			foreach (Button b in Buttons) {
				b.interactable = true;
			}
		}
	}
	
	public void Purchase(int itemID){
		if (itemID < 5) {
			int times=0;
			// Walks consecutive slot records to find the first empty one, so the new copy goes
			// into slot times.
			while (AF.User.Exist("shop_item", AF.ItemName[itemID], times)){
				times++;
			}
			if (times >= 4) {
				return;
			}
			int price = AF.Sys.ReadInt ("Shop_item_purchase", "price", itemID)*(times+1);
			if (AF.MC.getmoney () < price) {
				return;
			}
			AF.MC.setmoney(AF.MC.getmoney () - price);
			// Creates the slot row in shop_item if missing, then stores the copy at value 0.
			if (!AF.User.IDExist ("shop_item", times)) {
				AF.User.InsertID ("shop_item", times);
			}
			AF.User.WriteInt ("shop_item", AF.ItemName [itemID], times, 0);
			AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator> ().CreateItem (itemID, times, false);
		} else {
			// Upgrading costs the row-6 base times (level+1), raises the level by one and adds 10
			// to storage.
			if (AF.User.Exist ("shop_item", "chest", itemID - 5)) {
				int levelchest = AF.User.ReadInt("shop_item", "chest", itemID - 5);
				if (levelchest >= 4) {
					return; //limit of number of chests
				}
				int price = AF.Sys.ReadInt ("Shop_item_purchase", "price", 6)*(levelchest+1);
				if (AF.MC.getmoney () < price) {
					return;
				}
				AF.MC.setmoney(AF.MC.getmoney () - price);
				AF.User.WriteInt ("shop_item", "chest", itemID-5,levelchest+1);
				AF.MC.ChangeValue("user_data","storage",0,10);
				AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator> ().CreateItem (5, itemID-5, false);
				
			} else {
				// A new chest costs the row-5 base, is stored at level 0 and also adds 10 to
				// storage.
				int price = AF.Sys.ReadInt ("Shop_item_purchase", "price", 5);
				if (AF.MC.getmoney () < price) {
					return;
				}
				AF.MC.setmoney(AF.MC.getmoney () - price);
				if (!AF.User.IDExist ("shop_item", itemID - 5)) {
					AF.User.InsertID ("shop_item", itemID - 5);
				}
				AF.User.WriteInt ("shop_item", "chest", itemID-5, 0);
				AF.MC.ChangeValue("user_data","storage",0,10);
				AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator> ().CreateItem (5, itemID-5, false);
				
			}
			AF.UI_s.NewSpaceMadeInStorage();
		}
		// Only reached after a paid purchase; moves the tutorial 0 to 1, 1 to 2 and 5 to 6, and
		// the last two hide the upgrade window.
		if (AF.User.ReadInt ("user_data", "tutorial", 0) == 0) {
			AF.User.WriteInt ("user_data", "tutorial", 0, 1);
			AF.UI_s.tutorial (0);
			AF.MC.SetTutorUI (2);
			Reset();
		} else if (AF.User.ReadInt ("user_data", "tutorial", 0) == 1) {
			AF.User.WriteInt ("user_data", "tutorial", 0, 2);
			AF.UI_s.tutorial (1);
			AF.MC.SetTutorUI (3);
			AF.UI_s.ShopUpgradeUI.SetActive (false);
		} else if (AF.User.ReadInt ("user_data", "tutorial", 0) == 5) {
			AF.User.WriteInt ("user_data", "tutorial", 0, 6);
			AF.UI_s.tutorial (4);
			AF.MC.SetTutorUI (13);
			AF.UI_s.ShopUpgradeUI.SetActive (false);
		}
		Reset ();
	}
	
}
