/*
 * A click opens the detail view for this button's SkillID in the skill panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplaySkillButton : MonoBehaviour {

	public Image SkillDisplay;
	public Text SkillName;
	public int SkillID;

	public void Click(){
		AF.UI_s.Skill_UI.GetComponent<UI_Skill> ().DisplaySkillDetail (SkillID);
	}
}
