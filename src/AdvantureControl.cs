using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On each horse station: runs the adventure of AdvID with the station's worker.
/// </summary>
public class AdvantureControl : MonoBehaviour {
	public int AdvID;
	public int stuffID;
	public List<int> Inventory = new List<int>();
	public int JP;
	public bool pullout;
	public List<GameObject> Prefabs = new List<GameObject>();

	public void Reset(){
		throw new System.NotImplementedException();
	}

	public void close(){
		throw new System.NotImplementedException();
	}
}
