/*
 * Forwards a click to the CraftControl held in CC for IDs up to 19, or to the ChestOnclick held in
 * CoC above that; an unset target is ignored.
 */
using UnityEngine;

public class ShopItemButton : MonoBehaviour {
    public CraftControl CC;
    public ChestOnclick CoC;
    public int ID;
    public void click()
    {
        if (ID <= 19)
        {
            {
                if (CC != null)
                {
                    CC.Click();
                }
            }
        }
        else
        {
            if (CoC != null)
            {
                CoC.Click();
            }
        }
    }
}
