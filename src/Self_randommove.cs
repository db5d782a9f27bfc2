/*
 * Moves its object frame by frame in Update, either in a straight line to a target or around
 * Center in the XY plane with z kept. Each start call clears the other motion first, so only one
 * runs at a time.
 */
using UnityEngine;

/// <summary>
/// Moves its object: Move goes to a target in 1/speed seconds, MoveCircle circles Center at
/// degreesPerSecond, FalseAllMoves stops both.
/// </summary>
public class Self_randommove : MonoBehaviour {
	public float speed = 1f;
	public float degreesPerSecond;
	public Transform Center;
	bool moving;
	bool circling;
	Vector3 from;
	Vector3 target;
	float rate;

	public void Move(Vector3 target){
		FalseAllMoves();
		from = transform.position;
		this.target = target;
		rate = 0;
		moving = true;
	}

	public void MoveCircle(){
		FalseAllMoves();
		circling = true;
	}

	public void FalseAllMoves(){
		moving = false;
		circling = false;
	}

	void Update(){
		if(moving){
			// rate grows by speed per second up to 1. At speed 2 the target is reached after 0.5 s
			// and moving turns itself off; at speed 0 the object never moves.
			rate = Mathf.Min(1f, rate + Time.deltaTime * speed);
			transform.position = Vector3.Lerp(from, target, rate);
			moving = rate < 1f;
		}else if(circling){
			float angle = degreesPerSecond * Time.deltaTime * Mathf.Deg2Rad;
			Vector3 offset = transform.position - Center.position;
			transform.position = Center.position + new Vector3(
				offset.x * Mathf.Cos(angle) - offset.y * Mathf.Sin(angle),
				offset.x * Mathf.Sin(angle) + offset.y * Mathf.Cos(angle), offset.z);
		}
	}
}
