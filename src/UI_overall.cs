using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message window that MainControl.ShowOverallUI fills; its button calls Close.
/// </summary>
public class UI_overall : MonoBehaviour {
	public Text title;
	public Text main;
	public Text button;

	public void Close(){
		gameObject.SetActive(false);
	}
}
