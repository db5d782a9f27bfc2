/*
 * Sends the crafting character and a horse off on an adventure and brings them back. reset
 * replaces any running coroutine with work, which marks crafting as started, locks dragging, walks
 * both out, and after two seconds resets AdvantureControl. close replaces it with BacktoPlace,
 * which detaches the character from its parent, walks both back if the horse is away, and returns
 * the character to StuffDrag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HayAnimator : MonoBehaviour {

	public Vector3 horse_defult;
	public Vector3 horse_goout;
	public Vector3 Stuff_goout;
	public GameObject horse;
	public AudioSource horse0;
	public AudioSource horse1;
  public void reset () {
  	StopAllCoroutines();
  	StartCoroutine(work());
  }

  public void close(){
   	StopAllCoroutines();
    StartCoroutine(BacktoPlace());
  }


  IEnumerator work () {
  	AF.MC.PlayAudio(horse0);
    // craft_rate is zeroed and crafting set true before any yield, so CraftControl sees the run as
    // started at once.
    GetComponent<CraftControl>().craft_rate = 0;
    GetComponent<CraftControl>().crafting = true;
    GameObject Stuff = GetComponent<CraftControl>().stuff;
    HorseAnimator HA = horse.GetComponent<HorseAnimator>();
    Self_randommove SR = horse.GetComponent<Self_randommove>();
    HA.Horse_act("right");
    Stuff.GetComponent<CharacterAnimator>().Animate_start(1f,"right");
    Stuff.GetComponent<StuffDrag>().Dragable = false;
    Stuff.GetComponent<Self_randommove>().speed = 1f;
    Stuff.GetComponent<Self_randommove>().Move(GetComponent<CraftControl>().LP.transform.position + Stuff_goout);
        
    SR.speed = 1f;
    SR.Move(transform.position + horse_defult + horse_goout);
    yield return new WaitForSeconds(2f);
    GetComponent<AdvantureControl>().Reset();
    Stuff.GetComponent<Self_randommove>().FalseAllMoves();

    
  }
  IEnumerator BacktoPlace () {
    GameObject Stuff = GetComponent<CraftControl>().stuff ;
    Stuff.GetComponent<SpriteOutline>().enabled = false;
    Stuff.transform.parent = null;
    Stuff.GetComponent<CharacterAnimator>().RenewSpritesLayer("players", 1);
    Stuff.GetComponent<SpriteRenderer>().color = Color.white;
    // The character is first placed at the outbound spot, so the return always starts from there
    // even if close cut work short.
    Stuff.transform.position = Stuff_goout + GetComponent<CraftControl>().LP.transform.position;
    HorseAnimator HA = horse.GetComponent<HorseAnimator>();
    Self_randommove SR = horse.GetComponent<Self_randommove>();

  // If the horse already stands at its default spot, the walk back and its two seconds of waiting
  // are skipped.
  if(horse.transform.position != this.transform.position + horse_defult){
    
    HA.Horse_act("left");
    Stuff.GetComponent<Self_randommove>().speed = 1f;
    Stuff.GetComponent<Self_randommove>().Move(GetComponent<CraftControl>().LP.transform.position);
    SR.speed = 1f;
    SR.Move(transform.position + horse_defult);
    Stuff.GetComponent<CharacterAnimator>().Animate_start(1f,"left");
    yield return new WaitForSeconds(1f);
	AF.MC.PlayAudio(horse1);
    yield return new WaitForSeconds(1f);
  }
      Stuff.GetComponent<Self_randommove>().FalseAllMoves();

    Stuff.GetComponent<StuffDrag>().Dragable = true;
    Stuff.GetComponent<CharacterAnimator>().Animate_start(1f,"idle");
    SR.FalseAllMoves();
    HA.Horse_act("idle");
    // LocateStuff receives the character's own Onuse value, so placement follows whatever
    // StuffDrag already holds.
    Stuff.GetComponent<StuffDrag>().LocateStuff(Stuff.GetComponent<StuffDrag>().Onuse );

    
  }
}
