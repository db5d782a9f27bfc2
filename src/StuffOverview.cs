/*
 * Reset redraws the list through DS; close hides it with Stuff_new and shows hint 23 at tutorial
 * step 9.
 */
using UnityEngine;
using UnityEngine.UI;
public class StuffOverview : MonoBehaviour {
	public DisplayStuffs DS;
	public void Reset(){
		DS.Display ();
	}
	public void close(){
		AF.UI_s.Stuff_new.SetActive (false);
		if (AF.User.ReadInt ("user_data", "tutorial", 0) == 9) {
			AF.MC.SetTutorUI (23);
		}
		this.gameObject.SetActive (false);
	}
}
