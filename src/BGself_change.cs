/*
 * Loops the Image through Sprites every half second, restarting after the last frame, until Close
 * stops it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BGself_change : MonoBehaviour {
	public List<Sprite>Sprites;
	void Start(){
		StartCoroutine(SpritesSwap());
	}
	private IEnumerator SpritesSwap(){
		for (int i = 0; i < Sprites.Count; i++) {
			GetComponent<Image> ().sprite = Sprites [i];
			yield return new WaitForSeconds(0.5f);
		}
		StartCoroutine(SpritesSwap());
	}
	public void Close(){
		StopAllCoroutines();
	}
}
