using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemUpgrade : MonoBehaviour
{
    /// <summary>
    /// Slots are shown by item level. Index 0 is the level-0 upgrade; indexes 1 and 2 are the two
    /// level-1 upgrades. Only the first three are read.
    /// </summary>
    public List<GameObject> Upgrades;
    /// <summary>
    /// Six texts per slot, starting at slot*6: name, detail, three material lines, then price.
    /// </summary>
    public List<Text> Texts;
    public List<SpriteRenderer> Sprites;
    /// <summary>
    /// Four images per slot, starting at slot*4: three material icons, then the money icon.
    /// </summary>
    public List<Image> Images;
    public List<Button> Buttons;

    /// <summary>
    /// Set only in Reset, which must run before Upgrade.
    /// </summary>
    private CraftUIControl CUC;

    public void Reset()
    {
        CUC = AF.UI_s.Craft_UI.GetComponent<CraftUIControl>();

        // The item's current upgrade level is read from user data, keyed by item name and item ID.
        int itemlevel = AF.User.ReadInt("shop_item",AF.ItemName[CUC.ItemCode], CUC.ItemID);
        foreach (GameObject go in Upgrades)
        {
            go.SetActive(false);
        }
        if (itemlevel == 0) Upgrades[0].SetActive(true);//lv0
        else if (itemlevel == 1)
        {
            Upgrades[1].SetActive(true);//lv1
            Upgrades[2].SetActive(true);//lv2
        }
        else
        {
            Debug.Log("error:ShopItem Upgrade Display is out of range");
            return;
        }

        for (int i = 0; i < 3; i++)
        {
            if (Upgrades[i].activeSelf)
            {
                // Each item code owns a block of four gear IDs. For example, ItemCode 2 gives
                // 1110, 1111 and 1112 for slots 0, 1 and 2.
                int gearID = CUC.ItemCode * 4 + 1101 + i + 1;

                Sprites[i].sprite = AF.item.GearList[gearID];
                Texts[i * 6].text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], gearID);
                Texts[i * 6 + 1].text = AF.Sys.ReadString("gear", "detail" + AF.Lang[AF.LanguageSetting], gearID);

                for (int j = 0; j < 3; j++)
                {
                    int matID = AF.Sys.ReadInt("gear", "material" + j.ToString(), gearID);
                    int matCount = AF.Sys.ReadInt("gear", "materialNumber" + j.ToString(), gearID);
                    int MatOwn = AF.User.ReadInt("material", "number", matID);
                    Images[i * 4 + j].sprite = AF.item.GearList[matID];
                    Texts[i * 6 + 2 + j].text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], matID) + " " + MatOwn.ToString() + "/" + matCount.ToString();
                    // White means the player owns enough of this material; gray means not.
                    if (MatOwn >= matCount)
                    {
                        Texts[i * 6 + 2 + j].color = Color.white;
                    }
                    else
                    {
                        Texts[i * 6 + 2 + j].color = Color.gray;
                    }
                }

                Images[i * 4 + 3].sprite = AF.item.spriteMoney;
                Texts[i * 6 + 5].text = AF.Sys.ReadInt("gear", "price",gearID).ToString();

                // The slot's button keeps its gear ID so it can be passed back to Upgrade.
                Buttons[i].GetComponent<ShopItemUpgrade_button>().GearID = gearID;
            }
        }
    }

    /// <summary>
    /// All three materials and the money are checked before anything is deducted, so an early
    /// return changes nothing.
    /// </summary>
    public void Upgrade(int gearID,int itemlevel)
    {


        for (int j = 0; j < 3; j++)
        {
            int matID = AF.Sys.ReadInt("gear", "material" + j.ToString(), gearID);
            int matCount = AF.Sys.ReadInt("gear", "materialNumber" + j.ToString(), gearID);
            int MatOwn = AF.User.ReadInt("material", "number", matID);
            if (MatOwn < matCount)
            {
                return;
            }
        }

        int Price = AF.Sys.ReadInt("gear", "price", gearID);
        if (AF.MC.getmoney()<Price)
        {
            return;
        }

        for (int j = 0; j < 3; j++)
        {
            int matID = AF.Sys.ReadInt("gear", "material" + j.ToString(), gearID);
            int matCount = AF.Sys.ReadInt("gear", "materialNumber" + j.ToString(), gearID);
            AF.MC.ChangeValue("material", "number", matID, -matCount);
        }

        AF.MC.setmoney(AF.MC.getmoney()-AF.Sys.ReadInt("gear", "price", gearID));

        // The stored level becomes whatever the caller passes, not the current level plus one.
        AF.User.WriteInt("shop_item",AF.ItemName[CUC.ItemCode], CUC.ItemID, itemlevel);

        // The shop entry for this item is rebuilt so it reflects the new level.
        AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateItem(CUC.ItemCode, CUC.ItemID,true);

        Close();

    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
