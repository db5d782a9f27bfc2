using UnityEngine;

/// <summary>
/// Enabled, it plays one short pop of its object's scale and disables itself.
/// </summary>
public class Self_resize : MonoBehaviour {
	public float duration = 0.3f;
	public float grow = 0.2f;
	Vector3 size;
	float time;

	void OnEnable(){
		size = transform.localScale;
		time = 0;
	}

	void Update(){
		time += Time.deltaTime;
		if(time >= duration){
			transform.localScale = size;
			enabled = false;
			return;
		}
		transform.localScale = size * (1 + grow * Mathf.Sin(Mathf.PI * time / duration));
	}
}
