/*
 * Shows one stuff entry's card with sprite, name, four attributes and current job, and toggles it
 * between working and idle. Reset fills the card from stuff records and searches shop_item for an
 * item assigned to this StuffID; workButton changes the assignment through AF.MC and then calls
 * Reset.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StuffBrief : MonoBehaviour {
	public int StuffID;
	public Image stuffSprite;
	public List<Text> StuffDetail;
	public Button B_detail;
	public bool working;
	public int itemCode;
	public void Reset(){
		itemCode = 0;
		stuffSprite.sprite = AF.item.Character [StuffID];
		StuffDetail [0].text = AF.User.ReadString ("stuff", "Name", StuffID);
		B_detail.GetComponentInChildren<Text> (true).text = AF.MC.GetString (22);
		for (int i=0;i<4;i++){
			StuffDetail [i+1].text = AF.User.ReadInt ("stuff", AF.Attribute[i+1], StuffID).ToString();
			StuffDetail [i+1].color = Color.white;
		}
		StuffDetail[5].text = AF.MC.GetString (92);
		StuffDetail [6].text = AF.MC.GetString (189);
		// Scans the five items across slots 0 to 3 for a _user record equal to StuffID and stops
		// at the first match.
		for (int i = 0; i <= 4; i++) {
			for (int j=0;j<=3;j++){
				if (AF.User.Exist ("shop_item", AF.ItemName [i]+"_user", j)) {
					if (AF.User.ReadInt("shop_item", AF.ItemName [i]+"_user", j) == StuffID){
						working = true;
						itemCode = i;
						// The gear name row is 1101+i*4 plus that slot's stored level; item 1 at
						// level 2 reads row 1107.
						StuffDetail[5].text = AF.Sys.ReadString("gear","name" + AF.Lang [AF.LanguageSetting], 1101+i*4+ AF.User.ReadInt ("shop_item", AF.ItemName [i], j));
						StuffDetail[6].text = AF.MC.GetString (188);
						// Item 0 highlights attribute 4, item 4 all four in yellow, other items
						// attribute i.
						switch(i){
						case 0:
							StuffDetail [4].color = Color.green;
							break;
						case 4:
							for (int k=1;k<=4;k++){
								StuffDetail [k].color = Color.yellow;
							}
							break;
						default:
							StuffDetail [i].color = Color.green;
							break;
						}
						return;
					}
				}
			}
		}
	}

	public void ShowStuffDetail(){
		AF.UI_s.Stuff_detail.SetActive (true);
		AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail> ().stuffID = StuffID;
		AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail> ().Reset ();
	}

	public void workButton(){
		if (AF.User.ReadInt ("user_data", "tutorial", 0) == 7) {
			return;
		}
		if (working) {
			//can't get off the stuff if it's crafting
			if (itemCode == 4){//hay
				// While any hay object is crafting with this StuffID, the toggle is refused.
				GameObject[] hay = GameObject.FindGameObjectsWithTag ("hay");
				foreach (GameObject g in hay){
					if (g.GetComponent<CraftControl>().crafting && g.GetComponent<CraftControl>().StuffID == StuffID){
						return;
					}
				}
			}
			AF.MC.RedrawStuffFromWork (StuffID);
			working = false;
		} else {
			AF.MC.PutStuffIntoGame (StuffID);
			working = true;
		}
		Reset ();

		return;
	}
}
