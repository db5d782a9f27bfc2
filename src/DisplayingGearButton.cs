/*
 * Gear button: a first click shows its gear in the craft UI, and a second click on the gear
 * already shown adds it to the craft list unless ItemCode is 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayingGearButton : MonoBehaviour {

	public GameObject Child;
	public Image MyImage;
	
    public int GearID;
	public void DisplayGearDetail(){
		CraftUIControl UI = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
		if(UI.DisplayingGearID == GearID && UI.ItemCode != 3){
			UI.PutThingIntoCraftList();
			return;
		}
   		UI.DisplayGear(GearID);
	}
	public void DisplayGearResult(){
   		AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().CreatNewDisplay(GearID);
	}
	
	void Update () {
	    if(!Child.activeSelf)return;
	    if(MyImage == null)return;
		// The bounds are exclusive, so at y = 120 or y = -141 the child sprite is already fully
		// transparent.
		if(transform.position.y >= 120 ||  transform.position.y <= -141){
			Child.GetComponentInChildren<SpriteRenderer>().color = new Color (1,1,1,0);
		}else{
			Child.GetComponentInChildren<SpriteRenderer>().color = new Color (1,1,1,1);
		}
	}
}
