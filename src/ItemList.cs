using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sprites and prefabs the game indexes: gear sprites by gear ID, characters and
/// enemies by their IDs, skills by skill ID, the shop's decorations by their user_data values.
/// </summary>
public class ItemList : MonoBehaviour {
	public List<Sprite> GearList;
	public List<Sprite> Character;
	public List<Sprite> Enemys;
	public List<Sprite> Skills;
	public List<Sprite> Raise;
	public List<Sprite> GearCode;
	public List<Sprite> Walls;
	public List<Sprite> Floor0;
	public List<Sprite> Floor1;
	public List<Sprite> Floor2;
	public List<Sprite> Rug;
	public List<Sprite> fence0;
	public List<Sprite> fence1;
	public Sprite sprite_unknow;
	public Sprite spriteMoney;
	public List<GameObject> Partical_Shop;
	public List<GameObject> AudioShop;
	public List<GameObject> Char_prefab;
	public List<GameObject> Pets_prefab;
	public GameObject AttributeAdd;
}
