/*
 * Forwards this tab's Order and GearCode to the craft UI's ResetGearTab.
 */
using UnityEngine;

public class CraftTabOnclick : MonoBehaviour {
    public int GearCode, Order;
    public void Onclick()//建立選擇第幾個武器的UI
    {
        AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ResetGearTab(Order, GearCode);
    }
}
