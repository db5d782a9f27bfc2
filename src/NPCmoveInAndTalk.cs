using UnityEngine;
using System.Collections;

/// <summary>
/// The customer: for each sale it walks in, says the price and pays it into the money.
/// </summary>
public class NPCmoveInAndTalk : MonoBehaviour {
	public Transform Door;
	public Transform Counter;

	public void ShowNewNPC(int price){
		AF.MC.setmoney(AF.MC.getmoney() + price);
		StopAllCoroutines();
		StartCoroutine(Visit(price));
	}

	IEnumerator Visit(int price){
		Self_randommove SR = GetComponent<Self_randommove>();
		transform.position = Door.position;
		SR.Move(Counter.position);
		yield return new WaitForSeconds(1f / SR.speed);
		GetComponent<CharacterSpeak>().Speak(AF.MC.GetString(300) + price, 1f, true);
		yield return new WaitForSeconds(1f);
		SR.Move(Door.position);
	}
}
