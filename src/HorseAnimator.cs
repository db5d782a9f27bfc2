using UnityEngine;

/// <summary>
/// The horse's animation state at the horse station.
/// </summary>
public class HorseAnimator : MonoBehaviour {
	public string act = "idle";

	public void Horse_act(string name){
		act = name;
	}
}
