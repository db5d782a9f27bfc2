/*
 * Turns an outline on the sprite on this object's SpriteRenderer while enabled, including in edit
 * mode. Update re-sends the outline color every frame, and OnDisable clears the flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteOutline : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	public Color color = Color.white;

	void OnEnable () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		UpdateOutline(true);
	}

	void OnDisable () {
		UpdateOutline(false);
	}

	void Update () {
		UpdateOutline(true);
	}

	void UpdateOutline (bool outline) {
		var mpb = new MaterialPropertyBlock();
		spriteRenderer.GetPropertyBlock(mpb);
		mpb.SetFloat("_Outline", outline ? 1f : 0);
		mpb.SetColor("_OutlineColor", color);
		spriteRenderer.SetPropertyBlock(mpb);
	}

}
