/*
 * Steps through six element variants of a gear and shows the chosen variant's name and color, plus
 * the two materials it needs, in the craft UI. The variant ID comes from the gear's grow value and
 * the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Element : MonoBehaviour {

	private int choice =  0;
	public Text display;
	public int GearID;
	public int ElementID;
	public void DisplayElementAndMaterial(int element){
		
		int grow = AF.Sys.ReadInt("gear", "grow" , GearID);
		choice = element;
		// The choice wraps within 0 to 5, so stepping below 0 lands on 5 and stepping above 5
		// lands on 0.
		if(choice < 0)choice = 5;
		else if(choice > 5)choice = 0;
		
		// With grow 2 and choice 3 this gives 1001 + 6 + 3 = 1010; each grow level covers six
		// consecutive IDs.
		ElementID = (1000 + 1 + (grow-1)*6 + choice);
		display.text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting] ,ElementID);
		display.color = AF.MagicColor[choice] / 255;
		displayMaterial();

	}
	
	public void Button_DisplayElement(int ChangeValue){
		DisplayElementAndMaterial(choice + ChangeValue);
	}
	
	private void displayMaterial (){
		
		CraftUIControl UI = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();
		UI.MaterialDis[0].transform.parent.gameObject.SetActive(false);
		UI.Material[0].text = null ;
		UI.MaterialNeed[0].text = null;
		
		// Slot i shows material entry i-1, so slots 1 and 2 hold the first two materials while
		// slot 0 stays hidden. Any failed read hides that slot and clears its name.
		for(int i = 1 ; i <= 2 ; i++){
			try{
			    int MaterialID = AF.Sys.ReadInt("gear", "material"+( i-1 ).ToString(), ElementID);
			    int MaterialNeed = AF.Sys.ReadInt("gear", "materialNumber"+( i-1 ).ToString(), ElementID);
				  int MaterialInHand = AF.User.ReadInt("material", "number", MaterialID);
				
				UI.MaterialDis[i].transform.parent.gameObject.SetActive(true);
				    UI.Material[i].text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], MaterialID);
			      UI.MaterialNeed[i].text = MaterialInHand.ToString()+"/"+MaterialNeed.ToString();
	            if(MaterialInHand >= MaterialNeed)
	            {
	            	UI.Material[i].color = Color.white;
	            	UI.MaterialNeed[i].color = Color.white;
	            }
	            else{
	            	UI.Material[i].color = Color.gray;
	            	UI.MaterialNeed[i].color = Color.gray;
	            }
	        	UI.MaterialDis[i].sprite = AF.item.GearList[MaterialID];
			}catch{
				UI.MaterialDis[i].transform.parent.gameObject.SetActive(false);
				UI.Material[i].text = null;
			}
        }//for
					
	}
}
