using UnityEngine;

/// <summary>
/// A chest in the shop: a click opens the storage window on all gear (mode 0, sell). Full
/// shows when the storage is full.
/// </summary>
public class ChestOnclick : MonoBehaviour {
	public GameObject Full;
	public bool Opend;

	public void Click(){
		Opend = true;
		AF.UI_s.Gear_result.SetActive(true);
		AF.UI_s.Storage.SetActive(true);
		DisplayStorage DS = AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>();
		DS.Mode = 0;
		DS.Display();
	}

	public void Close(){
		Opend = false;
	}
}
