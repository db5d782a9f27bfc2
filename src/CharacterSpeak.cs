using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A speech bubble over a character.
/// </summary>
public class CharacterSpeak : MonoBehaviour {
	public GameObject Bubble;

	/// <summary>
	/// Shows the text; closeBySelf hides it again after the given seconds.
	/// </summary>
	public void Speak(string text, float seconds, bool closeBySelf){
		DestroySpeek();
		Bubble.SetActive(true);
		Bubble.GetComponentInChildren<Text>().text = text;
		if(closeBySelf){
			StartCoroutine(CloseAfter(seconds));
		}
	}

	IEnumerator CloseAfter(float seconds){
		yield return new WaitForSeconds(seconds);
		DestroySpeek();
	}

	public void DestroySpeek(){
		StopAllCoroutines();
		Bubble.SetActive(false);
	}
}
