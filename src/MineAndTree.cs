/*
 * Each act call advances one sprite, so the first shows Sprites[1].
 */
using UnityEngine;
using System.Collections.Generic;
public class MineAndTree : MonoBehaviour {
	public List<Sprite>Sprites;
	private int i;
	public void act(){
		i++;
		GetComponent<SpriteRenderer>().sprite=Sprites[i];
	}
}
