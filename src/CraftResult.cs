/*
 * Fills the gear result panel for one storage entry and handles its two buttons, with DS.Mode
 * choosing the layout and the action. In mode 8 the entry is a material with one craft button; in
 * mode 0 the buttons sell the item or sell everything; in modes 1–7 and 9 they equip or sell, and
 * the panel shows skill experience. CreatNewDisplay stores StorageID and gearID, and the button
 * handlers and ShowSkillInfo later read them, so it must run before any of them. Close closes open
 * chests, clears the background and hides the storage and result panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftResult : MonoBehaviour
{
    public int gearID;
    int skillID;
    public DisplayStorage DS;
    public SpriteRenderer Display;
    public Text titleText, hand, GearName, GearATK, GearMATK, Grow, Skill;
    public Image SkillSprite;
    public Text Detail, Price, Crafter, Button, Button1;
    public int StorageID;
    public Text SkillExp;
    public void CreatNewDisplay(int GearID)
    {
        // Position and title width are set on every call, before either branch.
        transform.position = new Vector3(165, -12, 0);
        titleText.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 24);
        if (DS.Mode == 8)
        {
            // In mode 8 the argument is a material index, not a storage row, and ButtonClicked's
            // craft branch consumes it.
            StorageID = GearID;
            Display.GetComponent<SpriteOutline>().enabled = false;
            titleText.text = AF.MC.GetString(40);
            Display.sprite = AF.item.GearList[GearID];
            hand.text = AF.MC.GetString(40);
            GearName.text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], GearID);
            GearATK.text = AF.Sys.ReadString("gear", "detail" + AF.Lang[AF.LanguageSetting], GearID);
            GearMATK.gameObject.SetActive(false);
            Grow.transform.parent.gameObject.SetActive(false);
            Skill.transform.parent.gameObject.SetActive(false);
            Detail.gameObject.SetActive(false);
            Price.text = AF.MC.GetString(43) + " " + AF.User.ReadInt("material", "number", GearID);
            Crafter.gameObject.SetActive(false);
            Button.text = AF.MC.GetString(42);
            Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(135, 30);
            // Button1 is hidden here and shown again only by the mode 0 and equip branches below.
            Button1.transform.parent.gameObject.SetActive(false);
           
            // Returning skips the whole gear path, so the rows hidden above stay hidden until the
            // next non-material display.
            return;
        }
        // Shows again the rows a previous mode-8 display may have hidden.
        GearMATK.gameObject.SetActive(true);
        Grow.transform.parent.gameObject.SetActive(true);
        Skill.transform.parent.gameObject.SetActive(true);
        Detail.gameObject.SetActive(true);
        Crafter.gameObject.SetActive(true);
        titleText.text = AF.MC.GetString(59);
        StorageID = GearID;
        // GearID is the storage row and gearID is the gear type read from it. Storage reads such
        // as price use the row, and "gear" table reads use the type.
        gearID = AF.User.ReadInt("gear_storage", "gearID", GearID);
        Display.sprite = AF.item.GearList[gearID];
        // Types at or above GearCode[7] get a blank hand label. Otherwise hand value 1 or 2 picks
        // string 3 or 4, and any other value logs and leaves the old text.
        if (gearID >= AF.GearCode[7])
            hand.text = " ";
        else
            switch (AF.Sys.ReadInt("gear", "hand", gearID))
            {
                case 1:
                    hand.text = AF.MC.GetString(3);
                    break;
                case 2:
                    hand.text = AF.MC.GetString(4);
                    break;
                default:
                    Debug.Log("error:hand text error");
                    break;
            }
        GearClass gc = new GearClass();
        AF.UI_s.PutDBInGear("gear_storage", GearID, ref gc);
        GearName.text = AF.fomula.GearNameGenerater(gc);
        // In the GearCode[10]–[11) range, ATKmin indexes AF.Attribute and ATKmax is the bonus.
        // From GearCode[7] up the range shows as DEF, and below that as ATK.
        if (gearID >= AF.GearCode[10] && gearID < AF.GearCode[11])
            GearATK.text = AF.Attribute[gc.ATKmin] + " + " + gc.ATKmax;
        else if (gearID >= AF.GearCode[7])
            GearATK.text = "DEF " + gc.ATKmin + "-" + gc.ATKmax;
        else
            GearATK.text = "ATK " + gc.ATKmin + "-" + gc.ATKmax;
        // Magic 0 means no element: a blank line and no outline. Any other value reads language
        // row magic+4 and MagicColor[magic-1], so magic 1 uses row 5 and colour 0.
        switch (gc.magic)
        {
            case 0:
                GearMATK.text = " ";
                Display.GetComponent<SpriteOutline>().enabled = false;
                break;
            default:
                if (gearID >= AF.GearCode[10] && gearID < AF.GearCode[11])
                    switch (gc.mATK_min)
                    {
                        case 0: GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting],gc.magic+4) + " ATK + " + gc.mATK_max; break;
                        case 1: GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gc.magic + 4) + " ATK + " + gc.mATK_max + "%"; break;
                        case 2: GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gc.magic + 4) + " DEF + " + gc.mATK_max; break;
                        case 3: GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gc.magic + 4) + " DEF + " + gc.mATK_max+"%"; break;
                    }
                else if (gearID >= AF.GearCode[7])
                    GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gc.magic + 4) + " DEF " + gc.mATK_min + "-" + gc.mATK_max;
                else
                    GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gc.magic + 4) + " ATK " + gc.mATK_min + "-" + gc.mATK_max;
                // The stored colour is divided by 255 before use, for both the text and the sprite
                // outline.
                GearMATK.color = AF.MagicColor[gc.magic - 1] / 255;
                Display.GetComponent<SpriteOutline>().enabled = true;
                Display.GetComponent<SpriteOutline>().color = AF.MagicColor[gc.magic - 1]/255;
                break;
        }
        Grow.text = AF.Attribute[AF.Sys.ReadInt("gear", "grow_type", gearID)] + " " + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 11) + " lv" + AF.Sys.ReadInt("gear", "grow", gearID);
        skillID = AF.Sys.ReadInt("gear", "skill", gearID);
        int y = 0;
        // The last range [SkillCode[i], SkillCode[i+1]) that holds skillID sets y = 12+i. For
        // example, a skill between SkillCode[2] and SkillCode[3] uses string 14, and if no range
        // matches, y stays 0.
        for (int i = 0; i < 4; i++)//獲得技能內容
            if (skillID >= AF.SkillCode[i] && skillID < AF.SkillCode[i + 1])
                y = 12 + i;
        Skill.text = AF.MC.GetString(y) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);
        SkillSprite.sprite = AF.item.Skills[skillID];
        Detail.text = AF.Sys.ReadString("gear", "detail" + AF.Lang[AF.LanguageSetting], gearID);
        // The price comes from the storage row, not from the gear type.
        Price.text = AF.MC.GetString(16) + AF.User.ReadInt("gear_storage", "price", GearID);
        // gc.crafter is used as a row index into the "stuff" table.
        Crafter.text = AF.MC.GetString(17) + " " + AF.User.ReadString("stuff", "Name", gc.crafter);
        // Mode 0 shows sell (string 1) and sell all (string 297), and each button is narrowed to
        // half width so both fit.
        if (DS.Mode == 0)
        {
            Button.text = AF.MC.GetString(1);
            Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(67.5f, 30);
            Button1.transform.parent.gameObject.SetActive(true);
            Button1.text = AF.MC.GetString(297);
            SkillExp.gameObject.SetActive(false);
        }
        else if ((DS.Mode > 0 && DS.Mode <= 7) || DS.Mode == 9)
        {
            Button.text = AF.MC.GetString(60);
            Button.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(67.5f, 30);
            Button1.transform.parent.gameObject.SetActive(true);
            Button1.text = AF.MC.GetString(1);
            SkillExp.gameObject.SetActive(true);

            // Experience is read from the column "stuff"+stuffID for the character whose detail
            // panel is open. o stays 0 when no value exists, and a missing skill row is inserted.
            int stuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
            int o = 0;
            if (AF.User.Exist("stuff_skill", "stuff" + stuffID.ToString(), skillID))
                o = AF.User.ReadInt("stuff_skill", "stuff" + stuffID.ToString(), skillID);
            else if (!AF.User.IDExist("stuff_skill", skillID))
                AF.User.InsertID("stuff_skill", skillID);
            // A stored value of 999 replaces the count with string 28 in yellow.
            if (o == 999)
            {
                SkillExp.text = AF.MC.GetString(28);
                SkillExp.color = Color.yellow;
            }
            else
            {
                SkillExp.text = "EXP " + o + " / " + AF.Sys.ReadInt("Skill", "exp", skillID);
                SkillExp.color = Color.white;
            }
            
        }
    }
    public void ShowSkillInfo()
    {
        // skillID is re-read from gearID, so the popup describes the last gear CreatNewDisplay
        // showed.
        skillID = AF.Sys.ReadInt("gear", "skill", gearID);
        AF.MC.ShowOverallUI(AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 18));
    }
    public void ButtonClicked()
    {
        // With the storage panel hidden, the button only closes.
        if (!AF.UI_s.Storage.activeSelf)
        {
            Close();
            return;
        }
        if (DS.Mode == 0)
            SellAction(StorageID);
        else if ((DS.Mode > 0 && DS.Mode <= 7) || DS.Mode == 9)
        {
            // Equips the stored item into slot DS.GearPosition for the current character, then
            // refreshes that character's panel.
            AF.UI_s.EquipGear(AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID, StorageID, DS.GearPosition);
            AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
            Close();
        }
        else//製作介面
        { 
            // The craft branch needs a positive material count. For example, if the slot held
            // material 3 and material 5 is chosen, 5 loses one, 3 gets one back and the slot
            // records 5.
            if (AF.User.ReadInt("material", "number", StorageID) > 0)
            {
                AF.MC.ChangeValue("material", "number", StorageID, -1);
                if (AF.User.Exist("shop_item", "horse_item", AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID))
                    AF.MC.ChangeValue("material", "number", AF.User.ReadInt("shop_item", "horse_item", AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID), 1);
                AF.User.WriteInt("shop_item", "horse_item", AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID, StorageID);
                AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().Reset();
                Close();
            }
        }
    }
    public void SecondButtonClicked()
    {
        if (DS.Mode == 0)
        {
            // The row count is read once before any deletion, and rows are sold from the highest
            // index down to 0.
            for (int i = AF.User.CountID("gear_storage") - 1; i >= 0; i--)
                SellAction(i);
        }
        else if ((DS.Mode > 0 && DS.Mode <= 7) || DS.Mode == 9)
        { 
            // Tutorial step 7 blocks selling from the equip view.
            if (AF.User.ReadInt("user_data", "tutorial", 0) == 7)
                return;
            SellAction(StorageID);
        }
    }
    void SellAction(int ID)
    {
        // The price is read before the row is deleted.
        int price = AF.User.ReadInt("gear_storage", "price", ID);
        AF.UI_s.DeleteGearInStorage(ID);
        AF.MC.NPC.ShowNewNPC(price);
        // Redraws the storage list so the sold entry disappears.
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
        
    }
    public void Close()
    {
        GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
        foreach (GameObject chest in chests)
            if (chest.GetComponent<ChestOnclick>().Opend)
                chest.GetComponent<ChestOnclick>().Close();
        transform.parent.FindChild("Background").GetComponent<Image>().color = new Color(1, 1, 1, 0);
        AF.UI_s.Storage.SetActive(false);
        AF.UI_s.Gear_result.SetActive(false);
    }
}
