/*
 * Rebuilds a two-column list of skill buttons whenever Display runs, then clicks the first button
 * so UI_Skill shows its detail. In enemy mode it lists enemies 0 to 99 that are available and
 * whose magic value equals SkillCode. Otherwise it lists skills in the SkillCode range: first
 * those whose stuff_skill value for the current stuff is 999, then equipment skills whose entry
 * exists with another value. The wheel and drag move the list only while it is taller than the
 * view.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DisplaySkills : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public GameObject prefab; 
	public List<GameObject> Buttons;
	public GameObject Scrollbar;
	float MyPositionX=-75f;
	float MyPositionY=106f;
	float MySizeY=40f;
	bool Scrollable=false;
	float DragFromY;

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
		// Content y starts at 106 and moves by the value times the height beyond 245: a 325-unit
		// list at value 1 sits at y=186.
		transform.position=new Vector3(MyPositionX,  MyPositionY+Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y-245f), 90); 
	}
	
	public void OnBeginDrag(PointerEventData eventData) {
		DragFromY = eventData.position.y;
	}
	
	public void OnDrag(PointerEventData eventData) {
		// The distance dragged since the press is divided by the scroll range and by 100, so a
		// drag here moves the bar ten times less than in the gear grid.
		Scrollbar.GetComponent<UnityEngine.UI.Scrollbar>().value -= (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y-245f)/100f; 
	}
	
	public void OnEndDrag(PointerEventData eventData) {
	}

	public void Display(int SkillCode){
		foreach(GameObject Button in Buttons){
			Object.Destroy(Button);
		}
		Buttons=new List<GameObject>();

		// The scrollbar value is not reset, so if the new list also scrolls, the next Update moves
		// it to the old fraction.
		transform.position=new Vector3(MyPositionX,  MyPositionY, 90); 
		gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY); 
		Scrollable = false;

		int i = 0;
		int j = 0;
		if (AF.UI_s.Skill_UI.GetComponent<UI_Skill>().enemy == true) {
			for (int enemyID=0; enemyID<100; enemyID=enemyID+1){
				if(AF.User.Exist("EnemyAvailable", "available", enemyID)&&AF.Sys.ReadInt("enemy", "magic", enemyID)==SkillCode){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(gameObject.transform);
					// Buttons sit two per row, 143 units apart, with rows 40 units apart: the
					// fifth button (i=2, j=0) lands at (-150, 2).
					NewObj.transform.position=new Vector3((-150+j*143), (82-MySizeY*i), 0);
					NewObj.GetComponent<DisplaySkillButton>().SkillName.text=AF.Sys.ReadString("enemy", "name"+AF.Lang[AF.LanguageSetting], enemyID);
					NewObj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite=AF.item.Enemys[enemyID];
					NewObj.GetComponent<DisplaySkillButton>().SkillID=enemyID;
					j++;
					if(j==2){
						j=0;
						i++;
					}
				}
			}

		} else {
			// Skill ids come from the half-open range SkillCode[SkillCode] up to
			// SkillCode[SkillCode+1].
			int SkillMin=AF.SkillCode[SkillCode];
			int SkillMax=AF.SkillCode[SkillCode+1];

			for (int magicID=SkillMin; magicID<SkillMax; magicID=magicID+1){
				// This pass takes only ids whose stuff_skill value for the current StuffID is
				// exactly 999.
				if(AF.User.Exist("stuff_skill", "stuff"+AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID.ToString(), magicID)&&AF.User.ReadInt("stuff_skill", "stuff"+AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID.ToString(), magicID)==999){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(gameObject.transform);
					NewObj.transform.position=new Vector3((-150+j*143), (82-MySizeY*i), 0);
					NewObj.GetComponent<DisplaySkillButton>().SkillName.text=AF.Sys.ReadString("Skill", "name"+AF.Lang[AF.LanguageSetting], magicID);
					NewObj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite=AF.item.Skills[magicID];
					NewObj.GetComponent<DisplaySkillButton>().SkillID=magicID;
					j++;
					if(j==2){
						j=0;
						i++;
					}
				}
			}
			List<int> SkillOnEquipment=AF.UI_s.StuffEquipmentSkill(AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID);
			foreach(int magicID in SkillOnEquipment){
				// The != 999 test stops an id listed by the first pass from appearing twice, but
				// an id repeated in the equipment list gets one button per occurrence.
				if(magicID>=SkillMin&&magicID<SkillMax&&AF.User.Exist("stuff_skill", "stuff"+AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID.ToString(), magicID)&&AF.User.ReadInt("stuff_skill", "stuff"+AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID.ToString(), magicID)!=999){
					GameObject NewObj = Instantiate(prefab, Vector3.zero, Quaternion.identity);
					Buttons.Add(NewObj);
					NewObj.transform.SetParent(gameObject.transform);
					NewObj.transform.position=new Vector3((-150+j*143), (82-MySizeY*i), 0);
					NewObj.GetComponent<DisplaySkillButton>().SkillName.text=AF.Sys.ReadString("Skill", "name"+AF.Lang[AF.LanguageSetting], magicID);
					NewObj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite=AF.item.Skills[magicID];
					NewObj.GetComponent<DisplaySkillButton>().SkillID=magicID;
					j++;
					if(j==2){
						j=0;
						i++;
					}
				}
			}

		}

		// Scrolls from three rows: six buttons give i=3.
		if(i>2){
			Scrollbar.SetActive (true);
			Scrollable=true;
		}else{
			Scrollbar.SetActive(false);
		}
		// Height is 40 per row, and a partial row counts: five buttons give i=2, j=1 and a height
		// of 120.
		if(j>0){
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*(i+1)); 
		}else{
			gameObject.GetComponent<RectTransform>().sizeDelta=new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.y*i); 
		}

		// Selects the first skill so the detail view is filled; an empty list selects nothing.
		if(Buttons.Count>0)Buttons[0].GetComponent<DisplaySkillButton>().Click ();
	}
}
