/*
 * Switches shop upgrade panels: SetTab shows one frame and locks its tab, Reset starts on tab 0,
 * and close hides everything.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopUpgradeUI : MonoBehaviour {
	public List<GameObject> Frames;
	public List<Button> tabs;

	public void Reset(){
		if (AF.User.ReadInt ("user_data", "tutorial", 0) == 0) {
			AF.MC.SetTutorUI(2);
			AF.MC.SetTutorUI(1);
		}
		SetTab (0);
	}

	public void SetTab(int i){
		foreach (GameObject go in Frames) {
			go.SetActive(false);
		}
		foreach (Button b in tabs) {
			b.interactable=true;
		}
		// Frames and tabs pair by index; the shown tab is disabled, and tutorial states 0, 2 and 3
		// also lock tab 1.
		Frames [i].SetActive (true);
		tabs [i].interactable = false;
		int tutorial = AF.User.ReadInt ("user_data", "tutorial", 0);
		if (tutorial == 0 || tutorial == 2 || tutorial == 3) {
			tabs [1].interactable = false;
		}
	}

	public void close(){
		foreach (GameObject go in Frames) {
			go.SetActive (false);
		}
		AF.UI_s.Shop_new.SetActive (false);
		this.gameObject.SetActive (false);
	}
}
