using UnityEngine;

/// <summary>
/// On each staff character. LocateStuff makes it the worker of a station. In move mode
/// (AF.Dragable) it can be dragged with the mouse onto another station that has no worker;
/// dropped anywhere else it goes back.
/// </summary>
public class StuffDrag : MonoBehaviour {
	public int StuffID;
	public GameObject Onuse;
	public bool Dragable = true;
	// How near to a station's LP a drop must land to take that station.
	public float DropRange = 20f;
	bool dragging;

	public void LocateStuff(GameObject station){
		CraftControl CC = station.GetComponent<CraftControl>();
		transform.position = CC.LP.transform.position;
		CC.stuff = gameObject;
		CC.StuffID = StuffID;
		CC.StartWorking();
	}

	void OnMouseDown(){
		dragging = AF.Dragable && Dragable;
	}

	void OnMouseDrag(){
		if(dragging){
			transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z);
		}
	}

	void OnMouseUp(){
		if(!dragging){
			return;
		}
		dragging = false;
		GameObject target = null;
		foreach(string tag in new string[]{"CraftItem", "hay"}){
			foreach(GameObject station in GameObject.FindGameObjectsWithTag(tag)){
				CraftControl CC = station.GetComponent<CraftControl>();
				if(!AF.User.Exist("shop_item", AF.ItemName[CC.ItemCode] + "_user", CC.ItemID)
					&& Vector2.Distance(transform.position, CC.LP.transform.position) <= DropRange){
					target = station;
				}
			}
		}
		if(target == null){
			transform.position = Onuse.GetComponent<CraftControl>().LP.transform.position;
			return;
		}
		CraftControl old = Onuse.GetComponent<CraftControl>();
		CraftControl next = target.GetComponent<CraftControl>();
		old.StopWorking();
		old.stuff = null;
		AF.User.WriteNull("shop_item", AF.ItemName[old.ItemCode] + "_user", old.ItemID);
		AF.User.WriteInt("shop_item", AF.ItemName[next.ItemCode] + "_user", next.ItemID, StuffID);
		Onuse = target;
		LocateStuff(target);
	}
}
