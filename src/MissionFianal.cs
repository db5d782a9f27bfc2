/*
 * Each time it is enabled, the text starts at five times its size, fully transparent, with a thick
 * outline.
 */
using UnityEngine;
using UnityEngine.UI;
public class MissionFianal : MonoBehaviour {
	private bool Animating;
	void OnEnable () {
		Animating=false;
		GetComponent<RectTransform>().localScale=new Vector2(5f,5f);
		// Subtracting alpha 1 from white gives invisible white.
		GetComponent<Text>().color=Color.white-new Color(0f,0f,0f,1f);
		GetComponent<Outline>().effectDistance=new Vector2(14f,14f);
		Animating=true;
	}
	void Update () {
		if(!Animating){
			return;
		}
		// Per second, the scale drops by 4, alpha rises by 1 and the outline shrinks by 12. The
		// fade ends after about one second, at a scale near 1 and an outline near 2.
		GetComponent<RectTransform>().localScale=new Vector2(GetComponent<RectTransform>().localScale.x-4*Time.deltaTime,GetComponent<RectTransform>().localScale.y-4*Time.deltaTime);
		Text text=GetComponent<Text>();
		text.color=text.color+new Color(0f,0f,0f,1f)*Time.deltaTime;
		Outline outline=GetComponent<Outline>();
		outline.effectDistance=outline.effectDistance-new Vector2(12f,12f)*Time.deltaTime;
		if(GetComponent<Text>().color.a>=1){
			Animating=false;
		}
	}
}
