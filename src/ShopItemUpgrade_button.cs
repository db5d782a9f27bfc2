/*
 * On click, passes this button's GearID and level to the Upgrade method of the ShopItemUpgrade
 * component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopItemUpgrade_button : MonoBehaviour {
    public int GearID;
    public int level;
    public void click()
    {
        AF.UI_s.ShopItemUpgrade.GetComponent<ShopItemUpgrade>().Upgrade(GearID,level);
    }
}
