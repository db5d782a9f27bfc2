/*
 * Runs the crafting animation for the character in CraftControl.stuff. reset starts the work
 * coroutine, which keeps restarting itself, and close stops it, shows the saw again and returns
 * the character to idle.
 */
using UnityEngine;
using System.Collections;

public class CraftTableAnimator : MonoBehaviour
{
    public GameObject Saw;
    public Sprite Saw_prefab;
    public GameObject Wood, Box, Bottle;
    public Sprite Bottle_prefab;
    public AudioSource ASWood, ASGrab, ASBuble;
    public void reset()
    {
        StartCoroutine(work());
    }
    public void close()
    {
        // This also cancels the restart that work queues, and that is what ends the loop.
        StopAllCoroutines();
        Saw.SetActive(true);
        // Any exception while reaching the character's animator is swallowed, so close still
        // finishes.
        try
        {
            CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
            CA.Animate_start(1, "idle");
        }
        catch { }
    }
    /// <summary>
    /// One pass per material slot the gear has, 0 to 2: grab, three saw strokes, then the bottle.
    /// The coroutine then starts itself again a frame later, so it runs until close stops all
    /// coroutines.
    /// </summary>
    IEnumerator work()
    {
        // The character and gear are read once per pass, so a new GearID takes effect only at the
        // next restart.
        CharacterAnimator CA = GetComponent<CraftControl>().stuff.GetComponent<CharacterAnimator>();
        int gearID = GetComponent<CraftControl>().GearID;
        for (int i = 0; i < 3; i++)
            if (AF.Sys.Exist("gear", "material" + i, gearID))
            {
                CA.Animate_start(1, "front");
                yield return new WaitForSeconds(1);
                Box.GetComponent<Self_resize>().enabled = true;
                AF.MC.PlayAudio(ASGrab);
                yield return new WaitForSeconds(1);
                CA.ItemGrabWave(1, true, true, false, AF.item.GearList[AF.Sys.ReadInt("gear", "material" + i, gearID)]);
                yield return new WaitForSeconds(0.5f);
                Instantiate(AF.item.Partical_Shop[1], CA.LeftleftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>().transform.position, Quaternion.identity);
                yield return new WaitForSeconds(1);
                CA.Animate_start(1, "left");
                yield return new WaitForSeconds(1);
                // The table saw is hidden while the character holds Saw_prefab, and it is shown
                // again after the three strokes.
                Saw.SetActive(false);
                for (int y = 0; y < 3; y++)
                {
                    AF.MC.PlayAudio(ASWood);
                    CA.ItemGrabWave(0.5f, true, true, true, Saw_prefab);
                    Instantiate(AF.item.Partical_Shop[6], Wood.transform.position, Quaternion.identity);
                    yield return new WaitForSeconds(1);
                }
                Saw.SetActive(true);
                CA.Animate_start(1, "right");
                Bottle.GetComponent<Self_resize>().enabled = true;
                yield return new WaitForSeconds(1);
                // The outline on the held item is turned off before the bottle replaces it.
                CA.LeftHandWeapon.GetComponentInChildren<SpriteOutline>().enabled = false;
                CA.ItemGrabWave(1, true, false, false, Bottle_prefab);
                AF.MC.PlayAudio(ASBuble);
                Instantiate(AF.item.Partical_Shop[5], CA.LeftHandWeapon.transform.GetComponentInChildren<SpriteRenderer>().transform.position, Quaternion.identity);
                yield return new WaitForSeconds(1.5f);
            }
        // Waiting one frame matters: without it, a gear with no material columns would restart
        // work at once, inside the same call, without end.
        yield return null;
        StartCoroutine(work());
    }
}
