/*
 * Shows four groups of decoration tiles. Groups up to the stored DecorationLock level are shown,
 * later groups are hidden, and the stored choice is tinted green. Each shown tile gets a "new"
 * badge unless DecorationUsed has an entry for it under this DecoID. Tiles share one flat index
 * across the groups in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorationDisplay : MonoBehaviour {
	public List<GameObject> Decoration0;
	public List<GameObject> Decoration1;
	public List<GameObject> Decoration2;
	public List<GameObject> Decoration3;
	List<List<GameObject>> Decos;
	public int DecoID;
	public Sprite Onuse;
	public Sprite Offuse;

	void OnEnable(){
		Reset ();
	}

	void Reset(){
		// On first use, row 0 of DecorationUsed is created with columns Decoration0 to Decoration7
		// set to 0.
		if (AF.User.IDExist ("DecorationUsed", 0)!=true) {
			AF.User.InsertID("DecorationUsed", 0);
			for(int i=0; i<=7; i++){
				AF.User.WriteInt("DecorationUsed", "Decoration"+i, 0, 0);
			}
		}
		Decos =new List<List<GameObject>>();
		Decos.Add (Decoration0);
		Decos.Add (Decoration1);
		Decos.Add (Decoration2);
		Decos.Add (Decoration3);
		int Lock = AF.User.ReadInt ("user_data", "DecorationLock", 0);
		for(int c=0; c<Decos.Count; c++){
			if(Lock>=c){
				for(int i=0; i<Decos[c].Count; i++){
					Decos[c][i].SetActive(true);
					Decos[c][i].GetComponent<UnityEngine.UI.Image>().sprite=Offuse;
					Decos[c][i].GetComponent<UnityEngine.UI.Image>().color=Color.white;
					int id=0;
					// The flat id adds the sizes of all earlier groups to i: with groups of 3 and
					// 4 tiles, tile 2 of group 1 gets 3+2=5.
					for(int k=0; k<=c-1; k++){
						id=id+Decos[k].Count;
					}
					id=id+i;
					if(AF.User.Exist("DecorationUsed", "Decoration"+DecoID, id)){
						Decos[c][i].transform.FindChild("new").gameObject.SetActive(false);
					}else{
						Decos[c][i].transform.FindChild("new").gameObject.SetActive(true);
					}
				}
			}else{
				foreach(GameObject Deco in Decos[c]){
					Deco.SetActive(false);
				}
			}
		}
		int clickID=AF.User.ReadInt ("user_data", "decoration_"+DecoID, 0);
		int number = 0;
		// Turns the stored flat id back into group and slot: 5 with a first group of 3 leaves
		// group 1, slot 2.
		while (clickID >= Decos [number].Count) {
			clickID=clickID-Decos [number].Count;
			number++;
		}
		Decos[number][clickID].GetComponent<UnityEngine.UI.Image>().sprite=Onuse;
		Decos[number][clickID].GetComponent<UnityEngine.UI.Image>().color=Color.green;
		Decos [number] [clickID].transform.FindChild ("new").gameObject.SetActive (false);
	}

	public void Click(int i){
		// Saves the flat index as this DecoID's choice and makes sure DecorationUsed holds an
		// entry for it, so its badge stays hidden, then redraws.
		AF.User.WriteInt ("user_data", "decoration_"+DecoID, 0, i);
		if (AF.User.IDExist ("DecorationUsed", i) != true) {
			AF.User.InsertID("DecorationUsed", i);
		}
		if (AF.User.Exist ("DecorationUsed", "Decoration"+DecoID, i)!=true) {
			AF.User.WriteInt("DecorationUsed", "Decoration"+DecoID, i, 0);
		}
		Reset ();
		AF.UI_s.ResetShopBackground ();
	}


}
