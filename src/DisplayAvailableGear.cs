/*
 * Rebuilds a grid of gear buttons each time Display runs, seven to a row and 40 units apart, and
 * lets the wheel or a drag scroll it while it is taller than the view. When the craft panel's
 * ItemCode is 3, it lists stored gear whose magic value is 0 and tags each button with its storage
 * row. Otherwise it lists gear ids from one GearCode range that are in CraftAvailable and match
 * ItemCode, and greys any that CheckCraftAvailable rejects. ResetButtonsColor reapplies that tint
 * without rebuilding.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class DisplayAvailableGear : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public GameObject prefab; 
	public List<GameObject> Buttons;
	public GameObject Scrollbar;
	float MyPositionX=-74f;
	/// <summary>
	/// MyPositionY is only read in this class, so it stays 0, which matches the y that Update gives
	/// for a scrollbar value of 0.
	/// </summary>
	float MyPositionY;
	float MySizeY=40f;
	bool Scrollable=false;
	float DragFromY;

	void Update(){
		if (Scrollable == false) {
			return;
		}
		// A positive wheel delta lowers the value and a negative one raises it; Unity clamps the
		// scrollbar value to 0..1.
		float DeltaScroll = Input.GetAxis ("Mouse ScrollWheel");
		if (DeltaScroll > 0) { //Move up screen ; mouse wheel up
			Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value-=DeltaScroll;
		}else if (DeltaScroll < 0) { //Move down screen ; mouse wheel down
			Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value-=DeltaScroll ;
		}
		// Content y is the value times the height beyond 140: a 200-unit list at value 0.5 sits at
		// y=30.
		transform.position=new Vector3(MyPositionX,  Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y-140f), 90); 
	}

	public void OnBeginDrag(PointerEventData eventData) {
		DragFromY = eventData.position.y;
	}
	
	public void OnDrag(PointerEventData eventData) {
		// DragFromY stays at the press point, so each drag event subtracts the whole distance
		// since the press, divided by the scroll range and then by 10.
		Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value -= (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y-140f)/10f; 
	}
	
	public void OnEndDrag(PointerEventData eventData) {
	}

	public void Display(int GearCode){
		if (AF.UI_s.Craft_UI.GetComponent<CraftUIControl> ().ItemCode == 3) {
			foreach(GameObject Button in Buttons){
				Object.Destroy(Button);
			}
			// Old buttons are destroyed and the height drops back to one MySizeY row before it is
			// multiplied by the row count below.
			Buttons=new List<GameObject>();
			transform.position=new Vector3(MyPositionX,  MyPositionY, transform.position.z); 
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY); 
			Scrollable = false;
			Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value=0.0f;
			int y = 0;
			int x = 0;
			int GearLength = AF.User.Count("gear_storage", "ID");
			for(int k=0; k<GearLength; k++){
				if(AF.User.ReadInt ("gear_storage", "magic", k)==0){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(gameObject.transform);
					NewObj.GetComponent<RectTransform>().position=new Vector3((-200+x*40), (-25+-40*y), 0);
					NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<UnityEngine.UI.Image>().sprite=AF.item.GearList[AF.User.ReadInt("gear_storage", "gearID", k)];
					// In this mode GearID holds the storage row k, while the sprite comes from
					// that row's gearID.
					NewObj.GetComponent<DisplayingGearButton>().GearID=k;
					x++;
					if(x==7){
						x=0;
						y++;
					}
				}
			}
			// Scrolls only past three full rows: 21 buttons end at y=3, x=0 and stay fixed, while
			// 22 buttons scroll.
			if(y>3||y==3&&x>0){
				Scrollbar.SetActive (true);
				Scrollable=true;
			}else{
				Scrollbar.SetActive(false);
			}
			// Height is 40 per row, and a partly filled last row counts: 10 buttons leave y=1, x=3
			// and give 80.
			if(x>0){
				gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*(y+1)); 
			}else{
				gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*y); 
			}
			return;
		}

		// Unlike the branch above, this path leaves the scrollbar value unchanged.
		foreach(GameObject Button in Buttons){
			Object.Destroy(Button);
		}
		Buttons=new List<GameObject>();

		transform.position=new Vector3(MyPositionX,  MyPositionY, transform.position.z); 
		gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY); 
		Scrollable = false;

		int i = 0;
		int j = 0;
		// Gear ids run over the half-open range from GearCode[GearCode] up to
		// GearCode[GearCode+1].
		int CodeMin = AF.GearCode [GearCode];
		int CodeMax = AF.GearCode [GearCode + 1];
		for(int gearID=CodeMin; gearID<CodeMax; gearID=gearID+1){
			if(AF.User.Exist("CraftAvailable", "available", gearID)&&AF.Sys.ReadInt("gear", "CraftItem", gearID)==AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemCode){
				GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
				Buttons.Add(NewObj);
				NewObj.transform.SetParent(transform);
				NewObj.GetComponent<RectTransform>().position=new Vector3((-200+j*40), (-25+-40*i), 0);
				NewObj.GetComponent<DisplayingGearButton>().Child.GetComponent<UnityEngine.UI.Image>().sprite=AF.item.GearList[gearID];
				NewObj.GetComponent<DisplayingGearButton>().GearID=gearID;
				if(AF.MC.CheckCraftAvailable(gearID)!=true){
					NewObj.GetComponent<UnityEngine.UI.Image> ().color = new Color (0.7f, 0.7f, 0.7f, 1.0f);
				}
				j++;
				if(j==7){
					j=0;
					i++;
				}
			}
		}
		// In this mode three rows already scroll: 21 buttons give i=3.
		if(i>2){
			Scrollbar.SetActive (true);
			Scrollable=true;
		}else{
			Scrollbar.SetActive(false);
		}
		if(j>0){
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*(i+1)); 
		}else{
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*i); 
		}
	}

	public void ResetButtonsColor(){
		foreach(GameObject Button in Buttons){
			int GearID=Button.GetComponent<DisplayingGearButton>().GearID;
			if(AF.MC.CheckCraftAvailable(GearID)!=true){
				Button.GetComponent<UnityEngine.UI.Image> ().color = new Color (0.7f, 0.7f, 0.7f, 1.0f);
			}else{
				Button.GetComponent<UnityEngine.UI.Image> ().color = Color.white;
			}
		}
	}

}
