/*
 * Rebuilds an eight-column grid of storage buttons according to Mode, then passes the first
 * button's GearID to the CraftResult under Gear_result. Mode 8 lists material gear ids with a
 * positive count. Mode 10, and any mode that finds nothing to list, only shows a message and hides
 * Gear_result. Other modes list gear_storage rows whose gear id ModeSwitch accepts, outlined in a
 * magic colour when the row's magic is above 0. Update and the drag handlers scroll the grid once
 * it passes seven rows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DisplayStorage : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public GameObject prefab; 
	public List<GameObject> Buttons;
	public GameObject Scrollbar;
	float MyPositionX=-233f;
	float MyPositionY=131f;
	float MySizeY=38f;
	bool Scrollable=false;
	float DragFromY;
	public int Mode;
	public int GearPosition;

	void Update(){
		if (Scrollable == false) {
			return;
		}
		float DeltaScroll = Input.GetAxis ("Mouse ScrollWheel");
		if (DeltaScroll > 0) { //Move up screen ; mouse wheel up
			Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value-=DeltaScroll;
		}else if (DeltaScroll < 0) { //Move down screen ; mouse wheel down
			Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value-=DeltaScroll ;
		}
		// Content y starts at 131 and moves by the value times the height beyond 284; z is set to
		// 0 here, while Display keeps the current z.
		transform.position=new Vector3(MyPositionX,  MyPositionY+Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y-284f), 0); 
	}
	
	public void OnBeginDrag(PointerEventData eventData) {
		DragFromY = eventData.position.y;
	}
	
	public void OnDrag(PointerEventData eventData) {
		Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value -= (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y-284f)/100f; 
	}
	
	public void OnEndDrag(PointerEventData eventData) {
	}

	public void Display(){
		if(Mode==10){
			AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(288), AF.MC.GetString(18));
			AF.UI_s.Gear_result.SetActive(false);
			return;
		}

		if(Mode==1 && AF.User.ReadInt ("user_data", "tutorial", 0)==7){
			AF.MC.SetTutorUI(19);
			AF.MC.SetTutorUI(18);
		}
		foreach(GameObject Button in Buttons){
			Object.Destroy(Button);
		}
		Buttons=new List<GameObject>();

		transform.position=new Vector3(MyPositionX,  MyPositionY, transform.position.z); 
		gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY); 

		Scrollable = false;
		// Old buttons are destroyed, the height drops back to one 38-unit row and the bar returns
		// to 0 before the rebuild.
		Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value=0.0f;
		int i = 0;
		int j = 0;
		int GearLength = AF.User.CountID ("gear_storage");
		if (Mode == 8) { //material
			// Materials are gear ids in the half-open range GearCode[11] up to GearCode[12] whose
			// material number is above 0.
			int CodeMin = AF.GearCode [11];
			int CodeMax = AF.GearCode [12];
			for(int gearID=CodeMin; gearID<CodeMax; gearID=gearID+1){
				if(AF.User.Exist("material", "number", gearID)&&AF.User.ReadInt("material", "number", gearID)>0){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(transform);
					NewObj.GetComponent<RectTransform>().position=new Vector3((-212+j*38), (110+-38*i), 90);
					// Material buttons hide Child, show the sprite on MyImage and carry the gear
					// id itself as GearID.
					NewObj.GetComponent<DisplayingGearButton>().Child.SetActive(false);
					NewObj.GetComponent<DisplayingGearButton>().MyImage.sprite=AF.item.GearList[gearID];
					NewObj.GetComponent<DisplayingGearButton>().GearID=gearID;
					j++;
					if(j==8){
						j=0;
						i++;
					}
				}
			}
			if(Buttons.Count==0){
				AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(41) , AF.MC.GetString(18));
				AF.UI_s.Gear_result.SetActive(false);
				return;
			}
		} else {
			for(int k=0; k<GearLength; k=k+1){
				int gearID=AF.User.ReadInt("gear_storage", "gearID", k);
				if(ModeSwitch(gearID)){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(transform);
					NewObj.GetComponent<RectTransform>().position=new Vector3((-212+j*38), (110+-38*i), 90);
					NewObj.GetComponent<DisplayingGearButton>().Child.SetActive(true);
					NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteRenderer>().sprite=AF.item.GearList[AF.User.ReadInt("gear_storage", "gearID", k)];
					NewObj.GetComponent<DisplayingGearButton>().MyImage.sprite=AF.item.GearList[AF.User.ReadInt("gear_storage", "gearID", k)];
					// A magic value m picks MagicColor[m-1], scaled by 1/255: m=2 uses
					// MagicColor[1].
					if(AF.User.ReadInt("gear_storage", "magic", k)>0){
						NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().enabled=true;
						NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().color=AF.MagicColor[AF.User.ReadInt("gear_storage", "magic", k)-1]/255f;
					}else{
						NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().enabled=false;
					}
					// Storage buttons carry the storage row k, so CreatNewDisplay receives a row
					// in these modes and a gear id in Mode 8.
					NewObj.GetComponent<DisplayingGearButton>().GearID=k;
					j++;
				}
				// This row check sits outside the if, but j only changes inside it and resets at
				// 8, so rows still break every eight buttons.
				if(j==8){
					j=0;
					i++;
				}
			}
			if(Buttons.Count==0){
				// With nothing to list, the message depends on whether Stuff_detail is open; if it
				// is not, every object tagged Chest is closed first.
				if(AF.UI_s.Stuff_detail.activeSelf){
					AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(64), AF.MC.GetString(18));
				}else{
					GameObject[] Chests=GameObject.FindGameObjectsWithTag("Chest");
					foreach(GameObject Chest in Chests){
						Chest.GetComponent<ChestOnclick>().Close();
					}
					AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(115), AF.MC.GetString(18));
				}
				AF.UI_s.Gear_result.SetActive(false);
				return;
			}
		}
		// Scrolls from seven rows: 56 buttons give i=7.
		if(i>6){
			Scrollbar.SetActive (true);
			Scrollable=true;
		}else{
			Scrollbar.SetActive(false);
		}
		// Height is 38 per row, and a partial row counts: 10 buttons give i=1, j=2 and a height of
		// 76.
		if(j>0){
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*(i+1)); 
		}else{
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*i); 
		}
		// Buttons is not empty here, since both empty cases returned above.
		AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().CreatNewDisplay(Buttons[0].GetComponent<DisplayingGearButton>().GearID);
	}

	/// <summary>
	/// Returns whether a gear id belongs in the current Mode, using GearCode boundaries as
	/// half-open ranges; modes 3 and 9 also require the gear table's hand value to be 1.
	/// </summary>
	bool ModeSwitch(int gearID){
		bool s = false;
		switch (Mode) {
		case 0: //all
			s=true;
			break;
		case 1: //Weapon
			if(gearID>=AF.GearCode[3]&&gearID<AF.GearCode[7]){
				s=true;
			}else{
				s=false;
			}
			break;
		case 2: //Armor
			if(gearID>=AF.GearCode[7]&&gearID<AF.GearCode[8]){
				s=true;
			}else{
				s=false;
			}
			break;
		case 3: //Equipment
			if(gearID>=AF.GearCode[7]&&gearID<AF.GearCode[8]){
				s=true;
			}else if(gearID>=AF.GearCode[3]&&gearID<AF.GearCode[7]&&AF.Sys.ReadInt("gear", "hand", gearID)==1){
				s=true;
			}else{
				s=false;
			}
			break;
		case 4: //Gear
			if(gearID<AF.GearCode[8]&&gearID>=AF.GearCode[3]){
				s=true;
			}else{
				s=false;
			}
			break;
		case 9: //shield
			if(gearID>=AF.GearCode[3]&&gearID<AF.GearCode[7]&&AF.Sys.ReadInt("gear", "hand", gearID)==1){
				s=true;
			}else{
				s=false;
			}
			break;
		// The remaining modes take the range GearCode[Mode+3] up to GearCode[Mode+4]: Mode 5
		// accepts ids from GearCode[8] up to GearCode[9].
		default : //specific side
			if(gearID<AF.GearCode[(Mode+4)]&&gearID>=AF.GearCode[(Mode+3)]){
				s=true;
			}else{
				s=false;
			}
			break;

		}
		return s;
	}

}
