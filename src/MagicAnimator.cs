/*
 * Loops a magic crafting scene. A crystal drifts to RotateCenter, two fire effects start at
 * stations on either side, the gear appears and trades places with the crystal, and then the
 * crystal is set moving with MoveCircle at rising speeds while the gear's outline flashes random
 * colors. reset starts work, which restarts itself at the end. close stops it, hides the effects
 * and the gear, and snaps the crystal back to MagicDefult.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MagicAnimator : MonoBehaviour {

	public GameObject Partical0;
	public GameObject Partical1;
	public GameObject Crystal;
	public Transform RotateCenter;
	public Transform MagicDefult;
	public GameObject Gear;

	public AudioSource ASdrak;
	public AudioSource ASice;
	public AudioSource ASLongDark;
	public AudioSource ASFire;


	public void reset () {
		StartCoroutine(work());
	}

	public void close(){
		StopAllCoroutines();
		Partical0.SetActive(false);
		Partical1.SetActive(false);
		Gear.SetActive(false);
		Crystal.GetComponent<Self_randommove>().FalseAllMoves();
		Crystal.transform.position = MagicDefult.position;
		try{		
			CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
			CA.LeftHandWeapon.GetComponentInChildren<SpriteRenderer>().color =  Color.white;
			CA.Animate_start(1f,"idle");
		}catch{
		}
	}
	
	IEnumerator work () {
		Gear.SetActive(false);
		Partical0.SetActive(false);
		Partical1.SetActive(false);
		Self_randommove SR = Crystal.GetComponent<Self_randommove>();
		CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();

	    CA.Animate_start(1f,"front");
	    yield return new WaitForSeconds(1f);
	    SR.speed = 0.2f;
	    // At speed 0.2 this slow approach gets four seconds before the next move.
	    SR.Move(RotateCenter.position);
	    CA.Animate_start(2f,"front");
	    AF.MC.PlayAudio(ASdrak);
	    yield return new WaitForSeconds(4f);
	
	    CA.Animate_start(0.8f,"front");
	    SR.speed = 1f;	
	    // The offsets of 16 on x mark the left and right stations beside RotateCenter that the
	    // rest of the scene uses.
	    SR.Move(RotateCenter.position - new Vector3(16,0,0));
	    yield return new WaitForSeconds(1f);
	  	AF.MC.PlayAudio(ASFire);
	    Partical0.SetActive(true);
	    SR.speed = 1f;
        SR.Move(RotateCenter.position + new Vector3(16,0,0));
        yield return new WaitForSeconds(1f);
		AF.MC.PlayAudio(ASFire);
        Partical1.SetActive(true);
	    yield return new WaitForSeconds(2f);
	
	    Gear.SetActive(true);
	  	AF.MC.PlayAudio(ASice);
	    // The sprite index is the gear ID stored in the user's gear_temp record under this GearID,
	    // not GearID itself.
	    Gear.GetComponent<SpriteRenderer>().sprite = AF.item.GearList[ AF.User.ReadInt("gear_temp","gearID", GetComponent<CraftControl>().GearID)];
	    Gear.GetComponent<SpriteOutline>().enabled = false;
	    Self_randommove SRR =Gear.GetComponent<Self_randommove>();
	    // Pending moves are cleared before the gear is placed at the left station, so no leftover
	    // move pulls it away.
	    SRR.FalseAllMoves();
        Gear.transform.position = RotateCenter.position - new Vector3(16,0,0) ;
        Instantiate(AF.item.Partical_Shop[1] ,Gear.transform.position , Quaternion.identity);
		     
	    yield return new WaitForSeconds(2f);
	    // The crystal and the gear swap stations twice, two seconds each.
	    SR.speed = 1f;
	    SR.Move(RotateCenter.position - new Vector3(16,0,0));
	    SRR.speed = 1f;
	    SRR.Move(RotateCenter.position + new Vector3(16,0,0));
	    yield return new WaitForSeconds(2f);
	    SR.speed = 1f;
	    SR.Move(RotateCenter.position + new Vector3(16,0,0));
		SRR.speed = 1f;
	    SRR.Move(RotateCenter.position - new Vector3(16,0,0));
	    yield return new WaitForSeconds(2f);
	    // The circling speeds up in three stages, -65, -130 and -260 degrees per second, while the
	    // first Animate_start argument halves from 1 to 0.5 to 0.25. The flashes come every second
	    // in the first stage and every half second after that.
	    SR.degreesPerSecond = -65;
	    SR.MoveCircle();
	    SRR.speed = 1f;
	    SRR.Move(RotateCenter.position);
	    yield return new WaitForSeconds(1f);
		AF.MC.PlayAudio(ASLongDark);
	    Gear.GetComponent<SpriteOutline>().enabled = true;
	    Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(1f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(1f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(1f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	
	    CA.Animate_start(0.5f,"front");
	    SR.degreesPerSecond = -130;
	    SR.MoveCircle();
	    AF.MC.PlayAudio(ASLongDark);
	    yield return new WaitForSeconds(0.5f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	
	    CA.Animate_start(0.25f,"front");
	    SR.degreesPerSecond = -260;
	    SR.MoveCircle();
	     AF.MC.PlayAudio(ASLongDark);
	    yield return new WaitForSeconds(0.5f);
	      Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	     Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	     Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    yield return new WaitForSeconds(0.5f);
	     Gear.GetComponent<SpriteOutline>().color =  RandomColor();
	    // A full pass lasts about 25 seconds, and then the coroutine starts again.
	    Instantiate(AF.item.Partical_Shop[1] ,Gear.transform.position , Quaternion.identity);
	    Gear.SetActive(false);
	    SR.speed = 1f;
	    SR.Move(MagicDefult.position);
	    CA.Animate_start(1f,"front");
	    Partical0.SetActive(false);
	    Partical1.SetActive(false);
	      
	    yield return new WaitForSeconds(2f);
	    StartCoroutine(work());
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes 6, so it picks one of the six colors at indices 0 to
	/// 5, scaled by 1/255.
	/// </summary>
	private Color RandomColor(){
		return AF.MagicColor[Random.Range(0,6)] /255;
		
	}

}
