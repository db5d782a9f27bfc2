/*
 * Plays a chest opening. act shows the first frame, then a coroutine plays the sound and steps
 * through frames 1 to 3, half a second apart. At least four sprites are needed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Chest_Adv : MonoBehaviour {
	public List<Sprite>Sprites;
	public void act(){
		GetComponent<SpriteRenderer>().sprite=Sprites[0];
		StartCoroutine(Open());
	}
	private IEnumerator Open(){
		AF.MC.PlayAudioAdvanture(GetComponent<AudioSource>());
		GetComponent<SpriteRenderer>().sprite=Sprites[1];
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().sprite=Sprites[2];
		yield return new WaitForSeconds(0.5f);
		GetComponent<SpriteRenderer>().sprite=Sprites[3];
	}
}
