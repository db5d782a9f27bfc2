using UnityEngine;

/// <summary>
/// Plays the events: the boss speaks an event's lines one after another, then the reward of the
/// mission with the same ID is paid.
/// </summary>
public class EventControl : MonoBehaviour {
	public bool Onevent;

	public void Act(int id){
		throw new System.NotImplementedException();
	}
}
