/*
 * Runs one crafting station's panel. It shows the station's shop-item tier, the crafting queue,
 * the unlocked gear tabs, the selected stuff's attributes, and a chosen gear's cost, recipe and
 * skill. When ItemCode is 4 it shows adventures instead. ItemCode picks the mode and ItemID picks
 * the station's row in the save data. Reset lays out the whole panel, and the button handlers then
 * read and write the save through AF.User, charge money and materials, hand the job to CC and
 * redraw what changed. DisplayingGearID is shared between handlers: it holds a gear type, a
 * storage row when ItemCode is 3, or an adventure code when ItemCode is 4.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CraftUIControl : MonoBehaviour
{
    /// <summary>
    /// Source of the live crafting state read here: craft_rate for progress, stuff and StuffID for
    /// the assigned stuff, and crafting for whether a job is running.
    /// </summary>
    public CraftControl CC;
    public Text text_title;
    public Text GearName;
    public Text UpgradeButton;

    /// <summary>
    /// CraftingFrame and CraftingGear are parallel lists indexed by queue slot 0 to 8. Slot 0 is
    /// the job whose progress is craft_rate, so its name goes to GearName and its frame has no
    /// CraftingGearOnclick ID set.
    /// </summary>
    public List<GameObject> CraftingFrame;
    public List<SpriteRenderer> CraftingGear;

    public SpriteRenderer Shop_item;
    public SpriteRenderer CraftStuff;
    public Image Bar;
    public Text StuffName;
    public List<Text> Attribute;
    public Text Cost;
    public Text StuffDetail;
    public SpriteRenderer GearSprite;
    public Image SkillImage;
    public List<Text> GearInfo;
    public List<Text> Material;
    public List<Text> MaterialNeed;
    public List<SpriteRenderer> MaterialDis;

    /// <summary>
    /// Mode switch for the whole panel. Mode 3 works on stored gear plus an element, mode 4 shows
    /// adventures, and every other value crafts gear types directly.
    /// </summary>
    public int ItemCode;
    /// <summary>
    /// Row of this station in the save tables; it is also appended to the ItemName key to form this
    /// station's CraftingList key.
    /// </summary>
    public int ItemID;
    /// <summary>
    /// Last skill looked up by DisplayGear; ShowSkillInfo recomputes it from DisplayingGearID
    /// rather than trusting this cache.
    /// </summary>
    int skillID;

    public List<GameObject> CraftTab;
    public List<SpriteRenderer> CraftTab_sprite;

    public DisplayAvailableGear AvailableGearDisplay;
    public Image Raise;
    public Text StuffExplain;

    /// <summary>
    /// -1 after Reset until something is picked. The mode-3 and mode-4 handlers feed this value
    /// back into storage and adventure lookups.
    /// </summary>
    public int DisplayingGearID;

    public GameObject CraftButton;
    public GameObject element;

    public GameObject CraftUIthings;
    public GameObject AdvantureUIthings;
    public List<Image> Advanture_display;
    public List<Image> Advanture_enemy;
    public List<Image> Advanture_material;
    public GameObject NewAvailebleAdvanture;
    public List<Text> Advanture_text;

    /// <summary>
    /// Sign objects are indexed by mode in DisplayStuff: 0 to 2 for modes 1 to 3, 3 for mode 0, 4
    /// only in mode 4, and 5 always shown.
    /// </summary>
    public List<GameObject> Signs;

    void Update()
    {
        // Polled every frame, so the progress bar follows CC without any callback from it.
        Bar.fillAmount = CC.craft_rate;
    }

    public void Reset()
    {
        // Clears the previous selection so that handlers like ShowSkillInfo do not act on a gear
        // from an earlier visit.
        DisplayingGearID = -1;
        // Both branches hide every sub-frame and then reopen the stuff frame, so the panel always
        // starts on the stuff view. The adventure layout skips the queue and tab displays
        // entirely.
        if (ItemCode == 4)
        {
            CraftUIthings.SetActive(false);
            AdvantureUIthings.SetActive(true);
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);

            DisplayShopItem();
            DisplayStuff();
            DisplayAvailableAdvanture();
        }
        else
        {
            CraftUIthings.SetActive(true);
            AdvantureUIthings.SetActive(false);
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);
            DisplayShopItem();
            DisplayCraftingGears();
            DisplayAvailableTabs();
            DisplayStuff();
        }
        // Tutorial steps 3 and 9 drive extra tutorial overlays when the panel opens. Any other
        // step shows none.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 3)
        {
            AF.MC.SetTutorUI(7);
            AF.MC.SetTutorUI(6);
        }
        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 9)
        {
            AF.MC.SetTutorUI(24);
            AF.MC.ShowTutorial(25, 31);
        }
    }

    void DisplayShopItem()
    {

        // Upgrade level of this station's shop item, read from the shop_item table under this
        // mode's ItemName key at row ItemID.
        int itemUpgradeStone = AF.User.ReadInt("shop_item", AF.ItemName[ItemCode], ItemID);
        // Each mode owns four consecutive gear IDs, offset by the level. For example, ItemCode 2
        // at level 1 gives 1101 + 1 + 8 = 1110.
        int shopItemCode = 1101 + itemUpgradeStone + ItemCode * 4;
        text_title.text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], shopItemCode);
        Shop_item.sprite = AF.item.GearList[shopItemCode];
        UpgradeButton.text = AF.MC.GetString(19);
        UpgradeButton.transform.parent.GetComponent<Button>().interactable = true;
        // Levels 0 and 1 leave the upgrade button active; from level 2 on it shows another caption
        // and is disabled.
        if(itemUpgradeStone > 1)
        {
            UpgradeButton.text = AF.MC.GetString(26);
            UpgradeButton.transform.parent.GetComponent<Button>().interactable = false;
        }
    }

    public void ShowShopItemUpgradeUI()
    {
        AF.UI_s.ShopItemUpgrade.SetActive(true);
        AF.UI_s.ShopItemUpgrade.GetComponent<ShopItemUpgrade>().Reset();
    }

    public void DisplayCraftingGears()
    {
        foreach(GameObject Frame in CraftingFrame)
        {
            Frame.SetActive(false);
        }
        foreach(SpriteRenderer Gear in CraftingGear)
        {
            Gear.sprite = null;
        }

        // Walks the nine queue slots in order and stops at the first missing slot. Slots after a
        // gap stay hidden because every frame was switched off above.
        for (int i = 0; i <= 8; i++)
        {
            if (ItemCode == 3)
            {
                int magic = 0;
                int gearID = 0;

                if (i == 0)
                {
                    CraftingFrame[0].SetActive(true);
                    GearName.text = AF.MC.GetString(23);
                }

                // In mode 3 each queue entry is a temp-gear row. Its OnUse field supplies the
                // magic value that tints the outline.
                if (AF.User.Exist("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), i))
                {
                    gearID = AF.User.ReadInt("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString() ,i);
                    magic = AF.User.ReadInt("gear_temp", "OnUse", gearID);

                    if (i == 0)
                    {
                        // When slot 0 has finished (craft_rate at least 1), the name and sprite
                        // come from this station's own temp-gear row at (ItemCode - 1) * 4 +
                        // ItemID instead of the queued row. For ItemID 1 that is row 9.
                        if (CC.craft_rate >= 1)
                        {
                            GearClass GC = new GearClass();
                            // PutTempInGear fills GC through ref, and the name generator then
                            // builds the displayed name from that object.
                            AF.UI_s.PutTempInGear(ref GC, (ItemCode - 1) * 4 + ItemID);
                            GearName.text = AF.fomula.GearNameGenerater(GC);
                        }
                        else
                        {
                            GearClass GC = new GearClass();
                            AF.UI_s.PutTempInGear(ref GC, gearID);
                            GearName.text = AF.fomula.GearNameGenerater(GC);
                        }
                    }
                }
                else
                {
                    // Reaching a slot with no queue entry ends the whole method, not just this
                    // iteration.
                    return;
                }
                CraftingFrame[i].SetActive(true);
                if (i == 0 && CC.craft_rate >= 1)
                {
                    CraftingGear[i].sprite = AF.item.GearList[AF.User.ReadInt("gear_temp", "gearID", (ItemCode - 1) * 4 + ItemID)];
                    CraftingGear[i].GetComponent<SpriteOutline>().enabled = true;
                    // The outline colour is picked by (magic - 1001) % 6 and scaled from 0-255 to
                    // 0-1. For example, magic 1008 gives colour index 1.
                    CraftingGear[i].GetComponent<SpriteOutline>().color = AF.MagicColor[(magic - 1001) % 6] / 255f;

                }
                else
                {
                    CraftingGear[i].sprite = AF.item.GearList[AF.User.ReadInt("gear_temp", "gearID", gearID)];
                    CraftingGear[i].GetComponent<SpriteOutline>().enabled = true;
                    CraftingGear[i].GetComponent<SpriteOutline>().color = AF.MagicColor[(magic - 1001)%6] / 255f;
                }
                    

                // Only waiting slots get a clickable gear ID. Slot 0, the active job, keeps
                // whatever its CraftingGearOnclick already held.
                if (i != 0)
                {
                    CraftingFrame[i].GetComponent<CraftingGearOnclick>().GearID = gearID;
                }
            }
            else
            {
                int MyG_TargetGearID = 0;
                if (i == 0)
                {
                    CraftingFrame[0].SetActive(true);
                    GearName.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 23);
                }

                // In normal modes a queue entry is the gear type itself, used directly for both
                // the name and the sprite. No outline is drawn.
                if (AF.User.Exist("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(),i))
                {                   
                    MyG_TargetGearID = AF.User.ReadInt("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(),i);

                    if (i == 0)
                    {
                        GearName.text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], MyG_TargetGearID);
                    }

                }
                else
                {
                    return;
                }
                CraftingFrame[i].SetActive(true);
                CraftingGear[i].sprite = AF.item.GearList[MyG_TargetGearID];
                CraftingGear[i].GetComponent<SpriteOutline>().enabled = false;

                if (i != 0)
                {
                    CraftingFrame[i].GetComponent<CraftingGearOnclick>().GearID = MyG_TargetGearID;
                }
            }

        }
    }

    void DisplayAvailableTabs()
    {
        int j = 0;
        int firstGearCode = 0;
        foreach (GameObject Tab in CraftTab)
        {
            Tab.SetActive(false);
        }
        // Checks gear codes 1 to 12 and packs the unlocked ones into the tabs from index 0 with no
        // gaps. The tab sprite uses GearCode[i - 1] because the codes start at 1.
        for (int i = 1; i <= 12; i++)
        {
            if (AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[ItemCode], i))
            {
                // j counts the shown tabs; more than CraftTab.Count unlocked codes would index
                // past the list.
                CraftTab[j].SetActive(true);
                CraftTab_sprite[j].sprite = AF.item.GearCode[i - 1];
                CraftTab[j].GetComponent<CraftTabOnclick>().GearCode = i;

                if(firstGearCode == 0)
                {
                    firstGearCode = i;
                }

                j++;

            }
        }
        // Selects the first shown tab and displays its gear code. With no unlocked code, 0 is
        // passed.
        ResetGearTab(0, firstGearCode);
    }

    void DisplayStuff()
    {
        // With no stuff assigned, the panel shows placeholder text, hides the attributes and
        // disables the stuff-detail button.
        if (CC.stuff == null)
        {
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);

            CraftStuff.sprite = null;
            StuffName.text = AF.MC.GetString(65);

            foreach (Text Attribut in Attribute)
            {
                Attribut.gameObject.SetActive(false);
            }
            Raise.enabled = false;
            Cost.text = (" ");
            StuffExplain.text = AF.MC.GetString(66);
            StuffDetail.text = (AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 22));
            StuffDetail.GetComponentInParent<Button>().interactable = false;
        }
        else
        {
            SetAllSubFramDisable();
            AF.UI_s.Craft_stuff.SetActive(true);
            CraftStuff.sprite = AF.item.Character[CC.StuffID];

            StuffName.text = AF.User.ReadString("stuff", "Name", CC.StuffID);

            // Shows the five attributes AF.Attribute[1] to [5]. The green one is the attribute
            // this mode raises.
            for (int i = 0; i <= 4; i++)
            {
                Attribute[i].gameObject.SetActive(true);
                Attribute[i].text = (AF.Attribute[i + 1] + " " + AF.User.ReadInt("stuff", AF.Attribute[i + 1], CC.StuffID).ToString());

                // Modes 1 to 3 raise attribute ItemCode. For example, ItemCode 2 turns
                // Attribute[1] green and uses Raise[1], and the explanation text names
                // AF.Attribute[2].
                if (ItemCode > 0 && ItemCode < 4)
                {
                    if (i == ItemCode - 1)
                    {
                        Attribute[i].color = Color.green;
                    }
                    else
                    {
                        Attribute[i].color = Color.white;
                    }
                    Raise.enabled = true;
                    Raise.sprite = AF.item.Raise[ItemCode - 1];
                    StuffExplain.text = AF.Attribute[ItemCode] + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 24) + "\n" + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 25) + AF.Attribute[ItemCode];
                }
                else if (ItemCode == 0)
                {
                    // Mode 0 raises the fourth attribute: Attribute[3] on screen, AF.Attribute[4]
                    // in the text, and Raise[3] as the icon.
                    if (i == 3)
                    {
                        Attribute[i].color = Color.green;
                    }
                    else
                    {
                        Attribute[i].color = Color.white;
                    }
                    Raise.enabled = true;
                    Raise.sprite = AF.item.Raise[3];
                    StuffExplain.text = AF.Attribute[4] + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 24) + "\n" + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 25) + AF.Attribute[4];
                }
                else
                {
                    Attribute[i].color = Color.white;
                    Raise.enabled = false;
                    StuffExplain.text = " ";
                }
            }
            Cost.text = (AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 21) + " " + AF.fomula.CostCalculate(CC.StuffID,0).ToString());
            Cost.color = Color.yellow;
            StuffDetail.GetComponentInParent<Button>().interactable = true;
            StuffDetail.text = (AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 22));
        }

        // All signs are hidden first, so switching modes never leaves an old sign visible. A mode
        // outside 0 to 4 only gets the shared Signs[5].
        foreach(GameObject Sign in Signs)
        {
            Sign.SetActive(false);
        }
        switch (ItemCode)
        {
            case 0:
                Signs[3].SetActive(true);
                break;
            case 1:
                Signs[0].SetActive(true);
                break;
            case 2:
                Signs[1].SetActive(true);
                break;
            case 3:
                Signs[2].SetActive(true);
                break;
            case 4:
                Signs[0].SetActive(true);
                Signs[1].SetActive(true);
                Signs[3].SetActive(true);
                Signs[2].SetActive(true);
                Signs[4].SetActive(true);
                break;
        }
        Signs[5].SetActive(true);
    }

    public void DisplayGear(int gearID)
    {
        SetAllSubFramDisable();
        AF.UI_s.Craft_gear.SetActive(true);
        CraftButton.GetComponentInChildren<Text>(true).text = AF.MC.GetString(45);

        //mygear
        if (ItemCode == 3)
        {
            // In mode 3 the argument is a gear_storage row, and TargetGearID is the gear type
            // stored there. The type drives the sprite and the table lookups, while the row drives
            // the stored rolls.
            DisplayingGearID = gearID;
            int TargetGearID = AF.User.ReadInt("gear_storage", "gearID", gearID);
            GearSprite.sprite = AF.item.GearList[TargetGearID];

            GearInfo[2].transform.parent.gameObject.SetActive(true);
            GearInfo[3].transform.parent.gameObject.SetActive(true);

            GearInfo[0].text = AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], AF.User.ReadInt("gear_storage", "ATKname", gearID)) + AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], TargetGearID);
            // The GearCode[10] to GearCode[11] range is tested before the GearCode[7] check, so
            // gear inside it never takes the DEF line. For that range ATKmin serves as an
            // attribute index and ATKmax as the bonus.
            if (TargetGearID >= AF.GearCode[10] && TargetGearID < AF.GearCode[11])
            {
                GearInfo[1].text = (AF.Attribute[AF.User.ReadInt("gear_storage", "ATKmin", gearID)] + " + " + AF.User.ReadInt("gear_storage", "ATKmax", gearID).ToString());
            }
            else if (TargetGearID >= AF.GearCode[7])
            {
                GearInfo[1].text = ("DEF " + AF.User.ReadInt("gear_storage", "ATKmin", gearID).ToString() + " - " + AF.User.ReadInt("gear_storage", "ATKmax", gearID).ToString());
            }
            else
            {
                GearInfo[1].text = ("ATK " + AF.User.ReadInt("gear_storage", "ATKmin", gearID).ToString() + " - " + AF.User.ReadInt("gear_storage", "ATKmax", gearID).ToString());
            }

            GearInfo[2].text = AF.Attribute[AF.Sys.ReadInt("gear", "grow_type", TargetGearID)] + " " + AF.MC.GetString(11) + " lv" + AF.Sys.ReadInt("gear", "grow", TargetGearID);
            skillID = AF.Sys.ReadInt("gear", "skill", TargetGearID);

            int SkillName;
            // Thresholds are tested from highest to lowest, so the first match picks the tier
            // label. For example, a skillID at or above SkillCode[2] but below SkillCode[3] uses
            // language row 14, and anything below SkillCode[1] uses row 12.
            if(skillID >= AF.SkillCode[3])
            {
                SkillName = 15;
            }
            else if (skillID >= AF.SkillCode[2])
            {
                SkillName = 14;
            }
            else if(skillID >= AF.SkillCode[1])
            {
                SkillName = 13;
            }
            else
            {
                SkillName = 12;
            }

            GearInfo[3].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], SkillName) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);

            GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID,0).ToString();
            // Gear at or above GearCode[7] has no hand text. Other gear uses language row 2 +
            // hand, so hand 1 shows row 3.
            if (TargetGearID >= AF.GearCode[7])
            {
                GearInfo[5].text = " ";
            }
            else
            {
                // Stored gear shows the crafter's stuff name on the last line, where gear types
                // show a price.
                GearInfo[5].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 2 + AF.Sys.ReadInt("gear", "hand", TargetGearID));
            }
            
            GearInfo[6].text = (AF.MC.GetString(17) + " " + AF.User.ReadString("stuff", "Name", AF.User.ReadInt("gear_storage", "crafter", gearID)));

            element.SetActive(true);
            element.GetComponent<Element>().GearID = TargetGearID;
            element.GetComponent<Element>().DisplayElementAndMaterial(0);
            SkillImage.sprite = AF.item.Skills[skillID];
        }
        //normal things
        else
        {
            // Gear below GearCode[3], or in the GearCode[11] to GearCode[12] range, is a plain
            // item. It shows a detail text, hides the grow and skill rows and blanks the hand and
            // price lines.
            if (gearID < AF.GearCode[3] || (gearID >= AF.GearCode[11] && gearID < AF.GearCode[12]))
            {
                DisplayingGearID = gearID;
                GearSprite.sprite = AF.item.GearList[gearID];
                GearInfo[0].text = (AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], gearID));
                GearInfo[1].text = (AF.Sys.ReadString("gear", "detail" + AF.Lang[AF.LanguageSetting], gearID));

                GearInfo[2].transform.parent.gameObject.SetActive(false);
                GearInfo[3].transform.parent.gameObject.SetActive(false);

                GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID, gearID).ToString();
                GearInfo[5].text = (" ");
                GearInfo[6].text = " ";
                DisplayMaterial(gearID);
                element.SetActive(false);
            }
            else
            {
                DisplayingGearID = gearID;
                GearSprite.sprite = AF.item.GearList[gearID];

                GearInfo[2].transform.parent.gameObject.SetActive(true);
                GearInfo[3].transform.parent.gameObject.SetActive(true);

                GearInfo[0].text = (AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], gearID));
                // Same range order as the mode-3 branch, but the base atk comes from the gear
                // table instead of stored rolls.
                if (gearID >= AF.GearCode[10] && gearID < AF.GearCode[11])
                {
                    GearInfo[1].text = (AF.MC.GetString(91));
                }
                else if (gearID >= AF.GearCode[7])
                {
                    GearInfo[1].text = ("DEF " + AF.Sys.ReadInt("gear", "atk", gearID).ToString());
                }
                else
                {
                    GearInfo[1].text = ("ATK " + AF.Sys.ReadInt("gear", "atk", gearID).ToString());
                }

                GearInfo[2].text = (AF.Attribute[AF.Sys.ReadInt("gear", "grow_type", gearID)] + " " + AF.MC.GetString(11) + " lv" + AF.Sys.ReadInt("gear", "grow", gearID));
                skillID = AF.Sys.ReadInt("gear", "skill", gearID);
                SkillImage.sprite = AF.item.Skills[skillID];

                int SkillName;
                if (skillID >= AF.SkillCode[3])
                {
                    SkillName = 15;
                }
                else if (skillID >= AF.SkillCode[2])
                {
                    SkillName = 14;
                }
                else if (skillID >= AF.SkillCode[1])
                {
                    SkillName = 13;
                }
                else
                {
                    SkillName = 12;
                }

                GearInfo[3].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], SkillName) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);


                GearInfo[4].text = AF.MC.GetString(21) + " " + AF.fomula.CostCalculate(CC.StuffID, gearID).ToString();
                if (gearID >= AF.GearCode[7])
                {
                    GearInfo[5].text = " ";
                }
                else
                {
                    GearInfo[5].text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 2 + AF.Sys.ReadInt("gear", "hand", gearID));
                }
                GearInfo[6].text = (AF.MC.GetString(16) + AF.Sys.ReadInt("gear", "price", gearID).ToString());
                DisplayMaterial(gearID);
                element.SetActive(false);
            }
        }
       
    }

    public void DisplayMaterial(int gearID)
    {
        // Fills up to three recipe slots. A slot whose lookups throw is hidden and its texts
        // cleared, so recipes with fewer materials show fewer rows.
        for (int i = 0; i <= 2; i++)
        {
            try
            {
                int materialID = AF.Sys.ReadInt("gear", "material" + i.ToString(), gearID);
                int materialNeed = AF.Sys.ReadInt("gear", "materialNumber" + i.ToString(), gearID);
                int materialOwn = AF.User.ReadInt("material", "number", materialID);
                MaterialDis[i].transform.parent.gameObject.SetActive(true);
                Material[i].text = (AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], materialID));
                MaterialNeed[i].text = (materialOwn.ToString() + "/" + materialNeed.ToString());

                // Names and counts turn gray when the player owns fewer than needed. For example,
                // owning 2 of a needed 5 shows "2/5" in gray.
                if(materialOwn >= materialNeed)
                {
                    Material[i].color = Color.white;
                    MaterialNeed[i].color = Color.white;
                }
                else
                {
                    Material[i].color = Color.gray;
                    MaterialNeed[i].color = Color.gray;
                }
                MaterialDis[i].sprite = AF.item.GearList[materialID];
            }
            catch
            {
                // Runs for any exception in the slot, including one raised after the frame was
                // already switched on.
                MaterialDis[i].transform.parent.gameObject.SetActive(false);
                Material[i].text = null;
                MaterialNeed[i].text = null;
            }
        }
    }

    public void ResetGearTab(int Order , int GearCode)
    {
        // Re-enables up to nine tabs. The empty catch skips indexes past the end of CraftTab.
        for(int i = 0; i <= 8; i++)
        {
            try
            {
                CraftTab[i].GetComponent<Button>().interactable = true;
            }
            catch
            {
            }
        }
        // The selected tab is left non-interactive to mark it. Order must be a valid tab index.
        CraftTab[Order].GetComponent<Button>().interactable = false;
        AvailableGearDisplay.Display(GearCode);
    }

    public void SetAllSubFramDisable()
    {
        AF.UI_s.Craft_stuff.SetActive(false);
        AF.UI_s.Craft_gear.SetActive(false);
        AF.UI_s.Craft_Advanture.SetActive(false);
    }

    public void PutThingIntoCraftList()
    {
        // At tutorial step 3 the tutorial advances to step 4 and the panel is hidden, but the
        // queueing below still runs.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 3)
        {
            AF.MC.ShowTutorial(7, 8);
            AF.User.WriteInt("user_data", "tutorial", 0, 4);
            this.gameObject.SetActive(false);
        }

        // Nothing can be queued without assigned stuff, because the cost formula uses CC.StuffID.
        if (CC.stuff == null)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(66), AF.MC.GetString(18));
            return;
        }

        // An existing entry at the index stored in CraftingNumber means the queue is full, and the
        // request is dropped without a message.
        int targetSlot = AF.User.ReadInt("user_data", "CraftingNumber", 0);
        if (AF.User.Exist("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString() , targetSlot))
        {
            return;
        }

        int[] materialCode = new int[3];
        int[] materialCost = new int[3];
        int[] materialOwn = new int[3];
        int GearMaterialNumber = 0;
        for (int i = 0; i <= 2; i++)
        {
            try
            {
                // Mode 3 reads its recipe from the element chosen in the Element panel. Other
                // modes read it from the displayed gear type.
                int thingID = DisplayingGearID;
                if(ItemCode == 3 )
                {
                    thingID = element.GetComponent<Element>().ElementID;
                }

                materialCode[i] = AF.Sys.ReadInt("gear", "material" + i.ToString(), thingID);
                materialCost[i] = AF.Sys.ReadInt("gear", "materialNumber" + i.ToString(), thingID);
                materialOwn[i] = AF.User.ReadInt("material", "number", materialCode[i]);
                // Counts the slots read without an exception. Only that many slots are later
                // checked, charged and consumed.
                GearMaterialNumber++;
            }
            catch
            {
            }
        }

        bool enoughMaterial = true;
        int cost = 0;

        // Mode 3 prices the job with gear argument 0, as DisplayGear shows it; other modes pass
        // the gear type.
        if (ItemCode == 3)
        {
            cost = AF.fomula.CostCalculate(CC.StuffID, 0);
        }
        else
        {
            cost = AF.fomula.CostCalculate(CC.StuffID, DisplayingGearID);
        }

        // The BossSkills0 level scales the cost, and the int cast truncates. For example, a cost
        // of 155 becomes 77 at level 3, 108 at level 2, 124 at level 1 and 139 at any other level.
        if(AF.User.Exist("user_data", "BossSkills0", 0))
        {
            int bossReward = AF.User.ReadInt("user_data", "BossSkills0", 0);
            if(bossReward == 3)
            {
                cost = (int)(cost * 0.5f);
            }
            else if (bossReward == 2)
            {
                cost = (int)(cost * 0.7f);
            }
            else if (bossReward == 1)
            {
                cost = (int)(cost * 0.8f);
            }
            else
            {
                cost = (int)(cost * 0.9f);
            }
        }

        // Money is checked before materials, and neither is deducted until both checks pass. A
        // refused request therefore changes nothing.
        if(AF.MC.getmoney() < cost)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(45), AF.MC.GetString(174), AF.MC.GetString(18));
            return;
        }

        for(int i = 0; i < GearMaterialNumber; i++)
        {
            if (materialCost[i] > materialOwn[i])
            {
                enoughMaterial = false;
                AF.MC.ShowOverallUI(AF.MC.GetString(45), AF.MC.GetString(46), AF.MC.GetString(18));
                return;
            }
        }

        if (enoughMaterial)
        {
            // Materials, then money, are deducted before CC queues the job.
            for (int i = 0; i < GearMaterialNumber; i++)
            {
                AF.MC.ChangeValue("material", "number", materialCode[i], -materialCost[i]);
            }
            AF.MC.setmoney(AF.MC.getmoney() - cost);

            if (ItemCode == 3)
            {
                // Mode 3 hands CC the storage row plus the element ID and then redraws the stuff,
                // tabs and queue. Other modes pass element 0 and redraw the gear view so the
                // material counts update.
                CC.PutNewThingsIntoCraft(DisplayingGearID, element.GetComponent<Element>().ElementID);
                DisplayStuff();
                DisplayAvailableTabs();
                DisplayCraftingGears();
            }
            else
            {
                AvailableGearDisplay.ResetButtonsColor();
                CC.PutNewThingsIntoCraft(DisplayingGearID, 0);
                DisplayGear(DisplayingGearID);
                DisplayCraftingGears();
            }                
        }
    }

    public void TakeThingsFromCraftList(int gearID, int MyID)
    {
        // An enchantment's gear goes back to the storage, so with the storage full it stays queued.
        int StorageNumber = AF.User.CountID("gear_storage");
        // The storage limit is compared with the number of used gear_storage rows, and only mode 3
        // is blocked by it.
        int Storage = AF.User.ReadInt("user_data", "storage", 0);
        if (ItemCode == 3 && StorageNumber >= Storage)
        {
            return;
        }
        // Removes the entry at MyID and closes the gap, so the queue redraw shows the remaining
        // entries in order.
        AF.MC.DeleteAndReorder("CraftingList", AF.ItemName[ItemCode] + ItemID.ToString(), MyID);
        DisplayCraftingGears();
        if (ItemCode == 3)
        {
            // Refunds run after the entry is deleted. A slot whose lookup throws is skipped, so a
            // partial recipe is refunded only for the slots that read.
            for (int i = 0; i <= 1; i++)
            {
                try
                {
                    // In mode 3 the refund recipe is the element's, kept in the temp gear's OnUse.
                    int materialID = AF.Sys.ReadInt("gear", "material" + i.ToString(), AF.User.ReadInt("gear_temp", "OnUse", gearID));
                    int materialNeed = AF.Sys.ReadInt("gear", "materialNumber" + i.ToString(), AF.User.ReadInt("gear_temp", "OnUse", gearID));
                    AF.MC.ChangeValue("material", "number", materialID, materialNeed);
                }
                catch
                {
                }
            }
            // Returns the temp gear to storage and refreshes the tabs.
            AF.UI_s.PutTempInStorageMagic(gearID);
            DisplayAvailableTabs();
        }
        else
        {
            // Normal modes refund the full three-slot recipe of the gear type and redraw the gear
            // view so the owned counts update.
            for (int i = 0; i <= 2; i++)
            {
                try
                {
                    int materialID = AF.Sys.ReadInt("gear", "material" + i.ToString(), gearID);
                    int materialNeed = AF.Sys.ReadInt("gear", "materialNumber" + i.ToString(), gearID);
                    AF.MC.ChangeValue("material", "number", materialID, materialNeed);

                }
                catch
                {
                }
            }
            DisplayGear(DisplayingGearID);
        }
    }

    public void close()
    {
        this.gameObject.SetActive(false);
    }

    public void ShowSkillInfo()
    {
        
        if (ItemCode == 3)
        {
            // Mode 3 converts the storage row to its gear type first, matching DisplayGear,
            // because skills belong to gear types.
            skillID = AF.Sys.ReadInt("gear", "skill", AF.User.ReadInt("gear_storage", "gearID", DisplayingGearID));
        }
        else
        {
            skillID = AF.Sys.ReadInt("gear", "skill", DisplayingGearID);
        }
        AF.MC.ShowOverallUI(AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], skillID), AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 18));
    }

    public void Button_StuffDetail()
    {
        AF.UI_s.Stuff_detail.SetActive(true);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID = CC.StuffID;
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    public void Button_AdvantureDetail(int AdvCode)
    {
        // Each adventure code owns four rows, AdvCode * 4 to AdvCode * 4 + 3. Without the base row
        // the code is treated as locked and nothing opens.
        if(!AF.User.IDExist("Advanture", AdvCode * 4))
        {
            return;
        }
        SetAllSubFramDisable();
        // The adventure code is kept in DisplayingGearID, where ButtonAdvantureChoice and
        // GotoAdvanture read it back.
        DisplayingGearID = AdvCode;
        AF.UI_s.Craft_Advanture.SetActive(true);

        Advanture_text[2].text = AF.Sys.ReadString("Advanture", "name" + AF.Lang[AF.LanguageSetting], AdvCode * 4);
        int AdvChoice = AF.User.ReadInt("user_data", "AdvChoice" + AdvCode.ToString(), 0);
        bool newAvailable = false;
        // Flags a newer choice that is unlocked but has not been played. Only choices after the
        // current one are checked.
        for (int i = AdvChoice + 1; i < 4; i++)
        {
            if (AF.User.IDExist("Advanture", AdvCode * 4 + i) && AF.User.ReadInt("Advanture", "AdvPlayed", AdvCode * 4 + i) == 0)
            {
                newAvailable = true;
            }
        }
        if (newAvailable)
        {
            NewAvailebleAdvanture.SetActive(true);
        }
        else
        {
            NewAvailebleAdvanture.SetActive(false);
        }
        Advanture_text[3].text = AF.MC.GetString(35 + AdvChoice);

        // Slots 0 to 4 are enemies e0 to e4 and slots 5 and 6 are bosses b0 and b1. The player's
        // row decides whether a slot is revealed, and the system row supplies the code.
        for (int i = 0; i < 7; i++)
        {
            if (i < 5)
            {
                if (AF.User.ReadInt("Advanture", "e" + i.ToString(), AdvCode * 4 + AdvChoice) > 0)
                {
                    int EnemyCode = AF.Sys.ReadInt("Advanture", "e" + i.ToString(), AdvCode * 4 + AdvChoice);
                    // Enemy codes above 100, except 178, are shifted down by 100 before indexing
                    // sprites. For example, code 105 uses Enemys[5], while the stored ID keeps
                    // 105.
                    if (EnemyCode > 100 && EnemyCode != 178)
                    {
                        Advanture_enemy[i].sprite = AF.item.Enemys[EnemyCode - 100];
                    }
                    else
                    {
                        Advanture_enemy[i].sprite = AF.item.Enemys[EnemyCode];
                    }
                    
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = EnemyCode;
                }
                else
                {
                    Advanture_enemy[i].sprite = AF.item.sprite_unknow;
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = -1;
                }
            }
            else
            {
                if (AF.User.ReadInt("Advanture", "b" + (i - 5).ToString(), AdvCode * 4 + AdvChoice) > 0)
                {
                    int BossCode = AF.Sys.ReadInt("Advanture", "boss" + (i - 5).ToString(), AdvCode * 4 + AdvChoice);
                    Advanture_enemy[i].sprite = AF.item.Enemys[BossCode];
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = BossCode;
                }
                else
                {
                    Advanture_enemy[i].sprite = AF.item.sprite_unknow;
                    Advanture_enemy[i].transform.parent.GetComponent<ID>().MyID = -1;
                }
            }
        }

        // Same reveal rule for the 14 material slots. Hidden slots show the unknown sprite and ID
        // -1.
        for (int i = 0; i < 14; i++)
        {
            if (AF.User.ReadInt("Advanture", "m" + i.ToString(), AdvCode * 4 + AdvChoice) > 0)
            {
                int MaterialCode = AF.Sys.ReadInt("Advanture", "m" + i.ToString(), AdvCode * 4 + AdvChoice);
                Advanture_material[i].sprite = AF.item.GearList[MaterialCode];
                Advanture_material[i].transform.parent.GetComponent<ID>().MyID = MaterialCode;
            }
            else
            {
                Advanture_material[i].sprite = AF.item.sprite_unknow;
                Advanture_material[i].transform.parent.GetComponent<ID>().MyID = -1;
            }
        }

        Advanture_text[4].text = AF.MC.GetString(39);
        // The start button stays disabled while CC is already crafting.
        if (CC.crafting)
        {
            Advanture_text[4].transform.parent.GetComponent<Button>().interactable = false;
        }
        else
        {
            Advanture_text[4].transform.parent.GetComponent<Button>().interactable = true;
        }
    }

    public void ButtonAdvantureChoice()
    {
        // Moves the shown adventure to its next unlocked row, code * 4 + 1 to code * 4 + 3, and
        // back to 0 after the last.
        int AdvCode = DisplayingGearID;
        int AdvChoice = AF.User.ReadInt("user_data", "AdvChoice" + AdvCode.ToString(), 0);
        do
        {
            // AdvChoice 1 with row 2 missing and row 3 present moves to 3. If none of the later
            // rows exist, the loop stops at 0.
            AdvChoice = (AdvChoice + 1) % 4;
        } while (AdvChoice != 0 && !AF.User.IDExist("Advanture", AdvCode * 4 + AdvChoice));
        AF.User.WriteInt("user_data", "AdvChoice" + AdvCode.ToString(), 0, AdvChoice);
        Button_AdvantureDetail(AdvCode);
    }

    public void DisplayAvailableAdvanture()
    {
        UpdataAdvantureState();
    }

    public void UpdataAdvantureState()
    {
        if (CC.crafting)
        {
            Advanture_text[0].text = AF.MC.GetString(32);
            // Progress is craft_rate scaled to a percentage, so a rate of 0.25 shows 25%.
            Advanture_text[1].text = AF.MC.GetString(34) + " " + (CC.craft_rate * 100).ToString() +"%";
            Advanture_text[4].transform.parent.gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            Advanture_text[0].text = AF.MC.GetString(31);
            Advanture_text[1].text = AF.MC.GetString(33);
            Advanture_text[4].transform.parent.gameObject.GetComponent<Button>().interactable = true;
        }
        RenewAdvantureItem();
    }

    public void RenewAdvantureItem()
    {
        // The assist-item slot is the shop_item row for this station. Without one, the unknown
        // sprite and a placeholder caption are shown.
        if (AF.User.Exist("shop_item", "horse_item", ItemID))
        {
            Advanture_display[8].sprite = AF.item.GearList[AF.User.ReadInt("shop_item", "horse_item", ItemID)];
            Advanture_text[5].text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], AF.User.ReadInt("shop_item", "horse_item", ItemID));
        }
        else
        {
            Advanture_display[8].sprite = AF.item.sprite_unknow;
            Advanture_text[5].text = AF.MC.GetString(40);
        }
    }

    public void ButtonAdvantureAssistItem()
    {
        AF.UI_s.Gear_result.SetActive(true);
        AF.UI_s.Storage.SetActive(true);
        // Storage is opened in mode 8, and DisplayStorage handles the choice from there.
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode = 8;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
    }

    public void ButtonAdvantureAssistItemTakeOff()
    {
        if (AF.User.Exist("shop_item", "horse_item", ItemID))
        {
            int AssistItemCode = AF.User.ReadInt("shop_item", "horse_item", ItemID);
            // Taking the item off returns one unit to the material count, clears the slot and
            // redraws the whole panel through Reset.
            AF.MC.ChangeValue("material", "number", AssistItemCode, 1);
            AF.User.WriteNull("shop_item", "horse_item", ItemID);
            Reset();
        }
    }

    public void GotoAdvanture()
    {
        if (CC.stuff == null)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(66), AF.MC.GetString(18));
            return;
        }

        // Before tutorial step 9 the request is ignored without any message.
        if (AF.User.ReadInt("user_data", "tutorial", 0) < 9)
        {
            return;
        }

        // Uses the same base cost (gear argument 0) and the same BossSkills0 discount as queueing
        // in mode 3.
        int cost = AF.fomula.CostCalculate(CC.StuffID, 0);
        if (AF.User.Exist("user_data", "BossSkills0", 0))
        {
            int bossReward = AF.User.ReadInt("user_data", "BossSkills0", 0);
            if (bossReward == 3)
            {
                cost = (int)(cost * 0.5f);
            }
            else if (bossReward == 2)
            {
                cost = (int)(cost * 0.7f);
            }
            else if (bossReward == 1)
            {
                cost = (int)(cost * 0.8f);
            }
            else
            {
                cost = (int)(cost * 0.9f);
            }
        }

        if (AF.MC.getmoney() < cost)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(45), AF.MC.GetString(174), AF.MC.GetString(18));
            return;
        }

        AF.MC.setmoney(AF.MC.getmoney() - cost);

        int AdvCode = DisplayingGearID;
        int AdvChoice = AF.User.ReadInt("user_data", "AdvChoice" + AdvCode.ToString(), 0);
        // Choice rows follow the code's block of four. For example, code 2 with choice 1 starts
        // adventure 9.
        int advantureID = AdvCode * 4 + AdvChoice;
        CC.SetAdvanture(advantureID);
        close();
    }

    public void ShowSignTutor(int i)
    {
        int g = DisplayingGearID;
        if(i == 5)
        {
            if (g < AF.GearCode[3] || (g >= AF.GearCode[11] && g < AF.GearCode[12]))
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(225), AF.MC.GetString(219 + i), AF.MC.GetString(74));
            }
        }
        // The message row is 219 + i, so sign 2 shows row 221.
        AF.MC.ShowOverallUI(AF.MC.GetString(225), AF.MC.GetString(219 + i), AF.MC.GetString(74));
    }
}
