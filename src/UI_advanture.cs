/*
 * Manages four adventure lanes. CallAdvantureResult disables a lane's button and flags it. Once
 * that lane's actAvailable is also set, Update opens the shared result panel for it. Showing keeps
 * other results waiting until AdvantureResult.close clears it. On enable, the lanes are laid out
 * as four bands and a rotating hint starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class UI_advanture : MonoBehaviour {
	public List<AdvantureControl>ACs;
	public List<GameObject>AdvantureBase;
	public List<GameObject>Advanture;
	public List<Text>Info;
	public List<Text>Button_text;
	public List<Text>Mission_text;
	public List<GameObject> HPbar0;
	public List<GameObject>HPbar1;
	public List<GameObject>ItemLocator;
	public List<GameObject>BGsLocator;
	public List<GameObject>Images0;
	public List<GameObject>Images1;
	/// <summary>
	/// Set when a lane's result is requested. It is acted on only together with actAvailable, which
	/// other code sets.
	/// </summary>
	private bool[] act=new bool[4]{false,false,false,false};
	public bool[] actAvailable=new bool[4]{false,false,false,false};
	public bool[] win=new bool[4]{false,false,false,false};
	public int[] boss=new int[4]{0,0,0,0};
	public bool Showing;
	public Text Hint;
	void Update(){
		if(Showing){
			return;
		}
		for(int i=0;i<4;i++){
			// At most one lane is handled per frame, and the lowest index wins. Its button is
			// re-enabled as its result opens.
			if(act[i]&&actAvailable[i]){
				Showing=true;
				AF.UI_s.Advanture_result.SetActive(true);
				AF.UI_s.Advanture_result.GetComponent<AdvantureResult>().Reset(ACs[i].stuffID,ACs[i].Inventory,ACs[i].JP,i,win[i]);
				Button_text[i].GetComponentInParent<Button>().interactable=true;
				act[i]=false;
				actAvailable[i]=false;
				break;
			}
		}
	}
	public void CallAdvantureResult(int AC){
		Button_text[AC].GetComponentInParent<Button>().interactable=false;
		act[AC]=true;
		// Flags the lane's controller so it can finish the adventure.
		ACs[AC].pullout=true;
	}
	void OnEnable(){
		Showing=false;
		const float DEFAULT_SCREEN_HEIGHT=320f;
		const float DEFAULT_SCREEN_WIDTH=480f;
		float height;
		float width;
		// The lanes are fitted to a 480x320 layout.
		float ratio=(float)Screen.width/(float)Screen.height;
		if(ratio==DEFAULT_SCREEN_WIDTH/DEFAULT_SCREEN_HEIGHT){
			height=DEFAULT_SCREEN_HEIGHT;
			width=DEFAULT_SCREEN_WIDTH;
		}else if(ratio<DEFAULT_SCREEN_WIDTH/DEFAULT_SCREEN_HEIGHT){
			// Narrower than 3:2, e.g. 1024x768 gives times 2.133 and a height of 360.
			float times=Screen.width/DEFAULT_SCREEN_WIDTH;
			height=Screen.height/times;
			width=DEFAULT_SCREEN_WIDTH;
		}else{
			// Wider than 3:2: 1920x1080 gives times 3.375 and a width of about 569.
			float times=Screen.height/DEFAULT_SCREEN_HEIGHT;
			height=DEFAULT_SCREEN_HEIGHT;
			width=Screen.width/times;
		}
		// Four equal bands centred on zero: at height 320 they sit at 120, 40, -40, -120.
		float bandHeight=height/4;
		for(int i=0;i<4;i++){
			Images0[i].transform.localPosition=new Vector3(0,bandHeight/2*3-i*bandHeight,0);
			Images1[i].transform.localPosition=new Vector3(0,bandHeight/2*3-i*bandHeight,0);
			Images0[i].GetComponent<RectTransform>().sizeDelta=new Vector2(width,bandHeight);
			Images1[i].GetComponent<RectTransform>().sizeDelta=new Vector2(width,bandHeight);
		}
		StartCoroutine(ShowHint());
	}
	/// <summary>
	/// Repeats every nine seconds. The tutorial index is drawn from 35 to 57, since the upper bound
	/// of an int Random.Range is excluded.
	/// </summary>
	private IEnumerator ShowHint(){
		yield return new WaitForSeconds(1f);
		Hint.text=AF.MC.GetString(281)+"\n"+AF.Sys.ReadString("tutorial",AF.Language[AF.LanguageSetting],Random.Range(35,58));
		yield return new WaitForSeconds(8f);
		StartCoroutine(ShowHint());
	}
}
