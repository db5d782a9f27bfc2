/*
 * Moves its object back and forth between four corner points at (±32, ±32). Start picks the first
 * target. Update steps toward it at 8 units per second along each axis that still differs. On
 * arrival it snaps onto the corner and calls SetMapMove for a new one, so the object never stops
 * moving.
 */
using UnityEngine;

public class MapSelfMove : MonoBehaviour {
	private bool MapMove;
	private Vector3 OldPosition;
	private Vector3 NewPosition;

	void Update(){
		if(MapMove){
			int i = 0;
			int j = 0;
			if(NewPosition.x > OldPosition.x){
				i = 1;
			}else if(NewPosition.x < OldPosition.x){
				i = -1;
			}else{
				i = 0;
			}
			if(NewPosition.y > OldPosition.y){
				j = 1;
			}else if(NewPosition.y < OldPosition.y){
				j = -1;
			}else{
				j = 0;
			}
			transform.Translate(new Vector3(i,j,0) * 8 * Time.deltaTime);
			// It stops at the chosen corner once both axes have reached it, and then chooses a
			// different corner.
			if((transform.position.x - NewPosition.x) * i >= 0){
				if((transform.position.y - NewPosition.y) * j >= 0){
					transform.position = new Vector3(NewPosition.x, NewPosition.y, transform.position.z);
					MapMove = false;
					OldPosition = NewPosition;
					SetMapMove();
				}
			}
		}
	}

	void Start(){
		SetMapMove();
	}

	public void SetMapMove(){
		OldPosition = transform.position;
		NewPosition = transform.position;
		// Rerolls while the pick equals the current position, so an object already sitting on a
		// corner gets a different one. The comparison includes z, and every corner has z = 0.
		while(NewPosition == OldPosition){
			switch(Random.Range(0,4)){
			case 0:
				NewPosition = new Vector3(32,32,0);
				break;
			case 1:
				NewPosition = new Vector3(-32,32,0);
				break;
			case 2:
				NewPosition = new Vector3(32,-32,0);
				break;
			case 3:
				NewPosition = new Vector3(-32,-32,0);
				break;
			}
		}
		MapMove = true;
	}
}
