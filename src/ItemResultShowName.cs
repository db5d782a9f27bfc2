/*
 * Shows a popup with the gear name for itemID, which AdvantureResult sets.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemResultShowName : MonoBehaviour {
	public int itemID;
	public void ShowInfo(){
		AF.MC.ShowOverallUI(AF.MC.GetString(30),AF.Sys.ReadString("gear","name"+AF.Lang[AF.LanguageSetting],itemID),AF.MC.GetString(74));
	}
}
