/*
 * Shows an adventure picture. When the Advanture row at AdvCode*4 exists, a random background pans
 * slowly back and forth; otherwise the lock sprite is shown centered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelfDisplayAdvanturePic : MonoBehaviour {
    public Image MyImage;
    public List<Sprite> BGs;
    private bool act;
    private bool right;
    private float t;
    public int AdvCode;
    public Sprite Lock;
    // Use this for initialization
    private void OnEnable () {
        if (AF.User.IDExist("Advanture",AdvCode*4))
        {
            MyImage.sprite = BGs[Random.Range(0, BGs.Count)];
            act = true;
            right = true;
            t = 0;
        }
        else
        {
            MyImage.sprite = Lock;
            MyImage.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (act)
        {
            if (right)
            {
                // t moves at 0.05 per second within 0.2 of either end and at 0.1 in between. One
                // sweep therefore takes 4 + 6 + 4 = 14 seconds, and the motion slows near both
                // turns.
                if (t >= 0.8f||t<=0.2f)
                {
                    t+=0.05f * Time.deltaTime;
                }
                else
                {
                    t += 0.1f * Time.deltaTime;
                }
                if (t >= 1.0f)
                {
                    t = 1.0f;
                    right = false;
                }
            }
            else
            {
                if (t <= 0.2f||t>=0.8f)
                {
                    t-=0.05f * Time.deltaTime;
                }
                else
                {
                    t -= 0.1f * Time.deltaTime;
                }
                if (t <= 0.0f)
                {
                    t = 0.0f;
                    right = true;
                }
            }
            // t 0 places the image at x 96 and t 1 at x -94, both at y -8.
            MyImage.GetComponent<RectTransform>().localPosition = Vector3.Lerp(new Vector3(96, -8, 0), new Vector3(-94, -8, 0), t);
            
        }
	}
}
