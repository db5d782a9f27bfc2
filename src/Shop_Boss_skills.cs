/*
 * Lists six boss skills with their next level and price, and buys them with game money. OnEnable
 * calls Reset to fill the rows from the levels stored in user_data, and Purchase stores the new
 * level and calls Reset again so the rows match. Update and the drag handlers scroll the list
 * through the Scrollbar.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop_Boss_skills : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public List<Text> Skill_name;
	public List<Text> Skill_detail;
	public List<Text> Price;
	public GameObject Scrollbar;
	private float MyPositionX;
	/// <summary>
	/// Y is 106 plus the scrollbar value times (height - 245); with height 745 and value 0.5 the
	/// list sits at 356.
	/// </summary>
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
		this.transform.position = new Vector3(MyPositionX, MyPositionY+Scrollbar.GetComponent<Scrollbar>().value*(this.gameObject.GetComponent<RectTransform>().sizeDelta.y-245),90);
	}
	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;
	}
	public void OnDrag(PointerEventData eventData){
		// The offset is measured from the drag start, not the last event, so each event subtracts
		// the whole distance dragged so far, scaled by 1/(height - 245)/100.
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
		// Maps UI rows to skill IDs, so row 0 shows skill 4 and rows 1 to 4 show skills 0 to 3.
		int[] SkillID = {4,0,1,2,3};
		for (int i = 0; i < 5; i++) {
			bool purchased = true;
			int level = 0;
			if (!AF.User.Exist ("user_data", "BossSkills" + SkillID [i].ToString (), 0)) {
				purchased = false;
			} else {
				// The stored value is the last level bought, so level is the next one; a stored 3
				// gives 4, which marks the skill as maxed.
				level = AF.User.ReadInt("user_data", "BossSkills" + SkillID [i].ToString (), 0)+1;
				if (level == 4) {
					purchased = true;
				}else{
					purchased = false;
				}
			}
			if (purchased) {
				// Each skill owns four table rows from ID*4; a maxed skill keeps row ID*4+3 and
				// shows the row-7 label instead of a price.
				Skill_name [i].text = AF.Sys.ReadString ("Skill_boss","name" + AF.Lang [AF.LanguageSetting], SkillID[i]*4+3);
				Skill_detail [i].text = AF.Sys.ReadString ("Skill_boss","detail" + AF.Lang [AF.LanguageSetting], SkillID[i]*4+3);
				Price [i].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7);
				Price [i].transform.parent.GetComponent<Button> ().interactable = false;
			} else {
				Skill_name [i].text = AF.Sys.ReadString ("Skill_boss","name" + AF.Lang [AF.LanguageSetting], SkillID[i]*4+level);
				Skill_detail [i].text = AF.Sys.ReadString ("Skill_boss","detail" + AF.Lang [AF.LanguageSetting], SkillID[i]*4+level);
				Price [i].text = AF.Sys.ReadInt("Skill_boss","price",SkillID[i]*4+level).ToString();
				Price [i].transform.parent.GetComponent<Button> ().interactable = true;
			}
		}
		// Row 5 is skill 5 with one entry at table row 20; a record at any level counts as bought.
		bool Warhorse_purchased = true;		
		if (!AF.User.Exist ("user_data", "BossSkills5", 0)) {
			Warhorse_purchased = false;
		} else {
			Warhorse_purchased = true;
		}
		if (Warhorse_purchased) {
			Skill_name[5].text = AF.Sys.ReadString ("Skill_boss","name" + AF.Lang [AF.LanguageSetting],20);
			Skill_detail [5].text = AF.Sys.ReadString ("Skill_boss","detail" + AF.Lang [AF.LanguageSetting], 20);
			Price [5].text = AF.Sys.ReadString("Shop_item_purchase","name" + AF.Lang [AF.LanguageSetting], 7);
			Price [5].transform.parent.GetComponent<Button> ().interactable = false;
		} else {
			Skill_name[5].text = AF.Sys.ReadString ("Skill_boss","name" + AF.Lang [AF.LanguageSetting],20);
			Skill_detail [5].text = AF.Sys.ReadString ("Skill_boss","detail" + AF.Lang [AF.LanguageSetting], 20);
			Price [5].text = AF.Sys.ReadInt("Skill_boss","price",20).ToString();
			Price [5].transform.parent.GetComponent<Button> ().interactable = true;
		}
	}
	
	public void Purchase(int itemID){
		int level = 0;
		if (!AF.User.Exist ("user_data", "BossSkills" + itemID.ToString (), 0)) {
			level = 0;
		} else {
			level = AF.User.ReadInt("user_data", "BossSkills" + itemID.ToString (), 0)+1;
		}
		// Uses the same row Reset shows; itemID 4 at level 1 reads row 17.
		int price = AF.Sys.ReadInt ("Skill_boss","price",itemID*4+level);
		if (AF.MC.getmoney () < price) {
			return;
		}
		AF.MC.setmoney (AF.MC.getmoney () - price);
		AF.User.WriteInt ("user_data", "BossSkills" + itemID.ToString (), 0, level);
		if (itemID == 4) {
			// Sets CraftingNumber to (level+1)*2, so buying level 1 gives 4.
			AF.User.WriteInt ("user_data", "CraftingNumber", 0, (level+1)*2);
		}
		Reset ();

	}
	
}
