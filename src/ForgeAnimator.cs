/*
 * Plays a looping forging scene for the crafting character while a heat glow fades in and out.
 * reset starts work, which hammers the gear three times, holds it up red with smoke, and then
 * restarts itself. close stops the loop and restores the character. Update runs on its own,
 * sweeping the glow's alpha between 1 and 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ForgeAnimator : MonoBehaviour {

	public Vector3 Partical0;
	public Vector3 Partical1;
	public GameObject heat;
	public Sprite harmer;
	public GameObject CraftGear;
	private bool cold;
	private bool overheat;
	private float heatvalue;
	
	public AudioSource Forge;
	public AudioSource Smoke;
	
	public void reset () {
		StartCoroutine(work());
	}

	/// <summary>
	/// The cold and overheat flags alternate: alpha falls 0.3 per second to 0, then rises back to
	/// 1, about 3.3 seconds per sweep. With both flags false, as after close, alpha stays where it
	/// is.
	/// </summary>
	void Update () {
		if(cold){
			heatvalue -= 0.3f*Time.deltaTime;
			if(heatvalue <= 0){
				heatvalue = 0;
				cold = false;
				overheat = true;
			}			
		}else if(overheat){
			heatvalue += 0.3f*Time.deltaTime;
			if(heatvalue >= 1){ 
				cold = true;
				overheat = false;
				heatvalue = 1;
			}
		}
		heat.GetComponent<SpriteRenderer>().color = new Color(1,1,1,heatvalue);
	}
	
	public void close(){
		cold = false;
		overheat = false;
		heatvalue = 1;
		StopAllCoroutines();
		CraftGear.SetActive(false);
		// Exceptions here, such as a missing character, are swallowed so that close still
		// completes.
		try{		
			CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
			CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color = Color.white;	
			CA.Animate_start(1f,"idle");
		}catch{
			
		}
	}
	
	
	IEnumerator work () {
		heatvalue = 1;
		cold = true;
		CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
		int gearID = GetComponent<CraftControl>().GearID;
		
		CraftGear.GetComponent<SpriteRenderer>().sprite = AF.item.GearList[gearID];
		CraftGear.SetActive(false);
		CA.Animate_start(1f,"front");
		yield return new WaitForSeconds(1f);
		CA.Animate_start(1f,"left");
		CraftGear.SetActive(true);
		// The off-hand sprite is drawn at sorting order 5 while hammering and is set back to the
		// character's own order afterwards.
		CA.LeftleftHandWeapon.GetComponentInChildren<SpriteRenderer>().sortingOrder = 5;
		for(int i=0;i<3;i++){
			CA.ItemGrabWave(1f, true ,true ,true, harmer);	
			yield return new WaitForSeconds(1f);
			AF.MC.PlayAudio(Forge);
			Instantiate(AF.item.Partical_Shop[3] ,Partical0 + this.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(1f);
		}
		CA.LeftleftHandWeapon.GetComponentInChildren<SpriteRenderer>().sortingOrder = CA.GetComponent<SpriteRenderer>().sortingOrder ;
		CraftGear.SetActive(false);
		CA.Animate_start(1f,"front");
		yield return new WaitForSeconds(2f);
		
		
		CA.Animate_start(1f,"right");
		yield return new WaitForSeconds(1f);
		CA.LeftHandWeapon.GetComponentInChildren<SpriteOutline>().enabled = false;
		CA.ItemGrabWave(1f, true ,false, true, AF.item.GearList[gearID]);
		CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color = Color.red;
		yield return new WaitForSeconds(1f);
		Instantiate(AF.item.Partical_Shop[4] ,Partical1 +this.transform.position , Quaternion.identity);
		AF.MC.PlayAudio(Smoke);
		yield return new WaitForSeconds(1f);
		
		// One pass takes about 12 seconds, and then a fresh coroutine starts that reads GearID
		// again.
		StartCoroutine(work());
	}


}
