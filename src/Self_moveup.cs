/*
 * Floats its object upward at 15 units per second. After a five-second coroutine wait, it also
 * lowers its Text alpha by 0.2 per second each frame.
 */
using UnityEngine;
using System.Collections;

public class Self_moveup : MonoBehaviour {
	bool fade=false;
	
	void Start () {
		StartCoroutine (timer ());
	}

	void Update(){
		gameObject.transform.position+=new Vector3(0,15,0)*Time.deltaTime;
		if(fade){
			UnityEngine.UI.Text t=gameObject.GetComponent<UnityEngine.UI.Text>();
			t.color = t.color - new Color(0,0,0, 0.2f*Time.deltaTime);
			
		}
	}    
	
	IEnumerator timer(){
		yield return new WaitForSeconds (5);
		fade=true;
	}
}
