/*
 * Shows one of eight pet sprites in an Image. Each time the object is enabled it picks a random
 * pet different from the current one. SetPet steps through the pets, wrapping between 0 and 7.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Petchoose : MonoBehaviour {
	public int PetID;
	public List<Sprite> PetSprites;
	public Image Pet;

	public void OnEnable(){
		SetRandomPet();
	}

	public void SetPet(int value){
		PetID += value;
		if(PetID < 0){
			PetID = 7;
		}else if(PetID > 7){
			PetID = 0;
		}
		Pet.sprite = PetSprites[PetID];
	}


	public void SetRandomPet(){
		int last = PetID;
		while(PetID == last){
			PetID = Random.Range(0,8);
		}
		Pet.sprite = PetSprites[PetID];
	}
}
