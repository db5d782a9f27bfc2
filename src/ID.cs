/*
 * Opens the overall info panel for the clicked object: an enemy's name and detail, or a gear name
 * under a fixed title. MyID -1 shows nothing.
 */
using UnityEngine;

public class ID : MonoBehaviour {

	public int MyID = 0;
	public bool enemy = false;
	

	public void ShowDetail(){

		if(MyID == -1)return;
		if(enemy){
			AF.MC.ShowOverallUI(AF.Sys.ReadString("enemy", "name" + AF.Lang[AF.LanguageSetting], MyID), 
			AF.Sys.ReadString("enemy", "detail" + AF.Lang[AF.LanguageSetting], MyID),AF.MC.GetString(18));
		}else{
			AF.MC.ShowOverallUI(AF.MC.GetString(30), 
			AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], MyID),AF.MC.GetString(18));
		}


	}


}
