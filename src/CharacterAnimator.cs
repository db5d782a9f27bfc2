using UnityEngine;
using System.Collections;

/// <summary>
/// A character's animation state and the two hand objects that show held items.
/// </summary>
public class CharacterAnimator : MonoBehaviour {
	public GameObject LeftHandWeapon;
	public GameObject LeftleftHandWeapon;
	public string act = "idle";
	public float speed = 1f;

	public void Animate_start(float speed, string name){
		this.speed = speed;
		act = name;
	}

	/// <summary>
	/// Shows the sprite in the far hand (leftleft) or the near hand for time seconds.
	/// </summary>
	public void ItemGrabWave(float time, bool hold, bool leftleft, bool wave, Sprite sprite){
		SpriteRenderer hand = (leftleft ? LeftleftHandWeapon : LeftHandWeapon).GetComponentInChildren<SpriteRenderer>();
		StartCoroutine(ShowInHand(hand, sprite, time));
	}

	IEnumerator ShowInHand(SpriteRenderer hand, Sprite sprite, float time){
		hand.sprite = sprite;
		hand.enabled = true;
		yield return new WaitForSeconds(time);
		hand.enabled = false;
	}

	public void RenewSpritesLayer(string layer, int order){
		foreach(SpriteRenderer renderer in GetComponentsInChildren<SpriteRenderer>()){
			renderer.sortingLayerName = layer;
			renderer.sortingOrder = order;
		}
	}
}
