/*
 * Loops a furnace scene in which the crafting character fetches each material the gear needs,
 * fires it, and brings out the gear. reset starts work, and close stops it, hides the particle
 * effect and returns the character to idle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FurnaceAnimator : MonoBehaviour {

	public GameObject LeftObject;
	public GameObject RightObject;
	public GameObject Partical;

	public AudioSource ASgrab;
	public AudioSource ASheavy;
	public AudioSource ASfire;

	public void reset () {
		StartCoroutine(work());
	}

	public void close(){
		Partical.SetActive(false);
		StopAllCoroutines();
		try{		
			CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
			CA.Animate_start(1f,"idle");
		}catch{
		}
	}
	
	
	IEnumerator work () {	
		Partical.SetActive(true);
		CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
		int gearID = GetComponent<CraftControl>().GearID;
		for(int i=0;i<3;i++){
			// Only the material slots 0 to 2 that exist for the gear get a pass. Each pass takes
			// about 10 seconds and shows that material's sprite in hand, then the gear's sprite.
			if(AF.Sys.Exist("gear", "material"+i.ToString(), gearID)){
				
				CA.Animate_start(1f,"back" );
				yield return new WaitForSeconds(1f);
				CA.Animate_start(1f,"left");
				yield return new WaitForSeconds(2f);
				// Self_resize on the left object is enabled at the grab, and on the right object
				// at delivery; nothing here disables either one.
				LeftObject.GetComponent<Self_resize>().enabled =true;
				AF.MC.PlayAudio(ASgrab);
				CA.ItemGrabWave(1f, true ,true ,false, AF.item.GearList[AF.Sys.ReadInt("gear", "material"+i.ToString(), gearID)]);
				yield return new WaitForSeconds(0.5f);
				Instantiate(AF.item.Partical_Shop[1] ,CA.LeftleftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>().transform.position, Quaternion.identity);
				yield return new WaitForSeconds(1f);
				CA.Animate_start(1f,"back");
				AF.MC.PlayAudio(ASfire);
				yield return new WaitForSeconds(2f);
								
				CA.Animate_start(1f,"right");
				yield return new WaitForSeconds(1f);
				CA.LeftHandWeapon.GetComponentInChildren<SpriteOutline>().enabled = false;
				CA.ItemGrabWave(1f, true ,false, false, AF.item.GearList[gearID]);	
				yield return new WaitForSeconds(0.5f);
				Instantiate(AF.item.Partical_Shop[1] ,CA.LeftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>().transform.position, Quaternion.identity);
				yield return new WaitForSeconds(1f);
				AF.MC.PlayAudio(ASheavy);
				RightObject.GetComponent<Self_resize>().enabled =true;
				yield return new WaitForSeconds(1f);	
			}
		}
				
		
		// After all material passes, a fresh coroutine runs the cycle again with the current
		// GearID.
		StartCoroutine(work());
	}

}
