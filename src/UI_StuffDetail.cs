/*
 * Fills a detail panel for the stuff selected by stuffID from stored user and system data. Reset
 * must run after stuffID is set. It gates the gear and skill buttons by tutorial stage and
 * crafting state, then shows the name, portrait, attack and defence ranges, six attributes with
 * gains and experience bars, five equipped gear slots and the unlocked skill slots.
 * ElementDetailDisplay swaps the gear images for a per-element attack and defence table summed
 * over the same five gear slots. ChangeName stores the input field text as the new name, and
 * SignClicked opens a shared message panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_StuffDetail : MonoBehaviour {
    public int stuffID;
    public Image stuff_dis;
    public List<Text> attribute;
    public List<Text> attribute_added;
    public List<Image> attribute_exp;
    public List<SpriteRenderer> EquipImage;
    public List<Text> EquipText;
    public List<Image> SkillImage;
    public List<Text> SkillText;
    public GameObject ElementDetail;
    public Text button_text;
    public List<Text> ElementText;
    public List<Text> ElementValue;
    public List<GameObject> Skills;
    public List<Button> GearButtons;
    public List<Button> SkillButtons;
    public GameObject LittleSign;
    public InputField Inputf;
    public GameObject Sign;

    public void Reset () {
        // Tutorial stage 7 enables only the gear buttons and stage 8 only the skill buttons; any
        // other stage enables both groups.
        if (AF.User.ReadInt ("user_data", "tutorial", 0) == 7) {
            AF.MC.SetTutorUI (17);
            foreach (Button button in SkillButtons) {
                button.interactable = false;
            }
            foreach (Button button in GearButtons) {
                button.interactable = true;
            }
        } else if (AF.User.ReadInt ("user_data", "tutorial", 0) == 8) {
            AF.MC.SetTutorUI (20);
            foreach (Button button in GearButtons) {
                button.interactable = false;
            }
            foreach (Button button in SkillButtons) {
                button.interactable = true;
            }
        } else {
            foreach (Button button in SkillButtons) {
                button.interactable = true;
            }
            foreach (Button button in GearButtons) {
                button.interactable = true;
            }
        }

        // This check runs after the tutorial gating, so a "hay" object crafting this same stuffID
        // disables every button whatever the tutorial stage. Each object with that tag needs a
        // CraftControl component.
        GameObject[] haystacks = GameObject.FindGameObjectsWithTag ("hay");
        foreach (GameObject hay in haystacks) {
            if (hay.GetComponent<CraftControl> ().StuffID == stuffID && hay.GetComponent<CraftControl> ().crafting) {
                foreach (Button button in SkillButtons) {
                    button.interactable = false;
                }
                foreach (Button button in GearButtons) {
                    button.interactable = false;
                }
            }
        }
        ElementDetail.SetActive (false);
        // The stored name goes into the placeholder rather than the text, so the field shows it
        // until the user types.
        Inputf.transform.FindChild ("Placeholder").GetComponent<Text> ().text = AF.User.ReadString ("stuff", "Name", stuffID);
        stuff_dis.sprite = AF.item.Character[stuffID];
        StuffClass stuffitem = new StuffClass ();
        AF.StuffDB.PutDBinStuff (ref stuffitem, stuffID);
        // Attack shows two summed parts, e.g. mins 3 and 2 with maxes 5 and 4 display "5 - 9".
        attribute[0].text = (stuffitem.ATKmin0 + stuffitem.ATKmin1).ToString () + " - " + (stuffitem.ATKmax0 + stuffitem.ATKmax1).ToString ();
        attribute[1].text = stuffitem.DEFmin.ToString () + " - " + stuffitem.DEFmax.ToString ();
        Sign.SetActive (false);
        // Exist is checked before ReadInt, and the sign shows only when the stored count is
        // positive.
        if (AF.User.Exist ("stuff_enemy", "stuff" + stuffID.ToString (), 178) && AF.User.ReadInt ("stuff_enemy", "stuff" + stuffID.ToString (), 178) > 0) {
            Sign.SetActive (true);
        }
        // Attributes use indices 0 to 5 but are written to attribute[2..7], because slots 0 and 1
        // hold attack and defence. A gain appears only when final exceeds original, e.g. original
        // 10 and final 13 shows a green "+3".
        for (int i = 0; i <= 5; i++) {
            int original = stuffitem.Attribute_o[i];
            int final = stuffitem.Attribute[i];
            if (final > original) {
                attribute_added[i].gameObject.SetActive (true);
                attribute_added[i].text = "+" + (final - original).ToString ();
                attribute_added[i].color = Color.green;
            } else {
                attribute_added[i].gameObject.SetActive (false);
            }
            attribute[i + 2].text = original.ToString ();
            int exp = AF.User.ReadInt ("stuff", AF.Attribute[i] + "_EXP", stuffID);
            int tarexp = 0;
            // Attribute 0 takes its target from HPEXP and the others from Exp. The bar fill is exp
            // over target, e.g. 30 of 120 gives 0.25.
            if (i == 0) {
                tarexp = AF.fomula.HPEXP (original);
            } else {
                tarexp = AF.fomula.Exp (original);

            }
            attribute_exp[i].fillAmount = (float) exp / (float) tarexp;
            attribute_exp[i].color = Color.green;

        }
        // get equip on the user

        for (int i = 0; i < 5; i++) {
            // The outline is cleared first so a slot reused from an earlier stuff does not keep an
            // old magic colour.
            EquipImage[i].GetComponent<SpriteOutline> ().enabled = false;
            // From slot
            if (AF.User.IDExist ("gear_onuse", stuffID * 5 + i)) {
                EquipImage[i].sprite = AF.item.GearList[AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + i)];
                // set magic color
                if (AF.User.ReadInt ("gear_onuse", "magic", stuffID * 5 + i) > 0) {
                    EquipImage[i].GetComponent<SpriteOutline> ().enabled = true;
                    // A stored magic of 1 maps to MagicColor[0], and the division scales the
                    // colour components by 1/255.
                    EquipImage[i].GetComponent<SpriteOutline> ().color = AF.MagicColor[AF.User.ReadInt ("gear_onuse", "magic", stuffID * 5 + i) - 1] / 255.0f;
                }

                GearClass gearget = new GearClass ();
                AF.UI_s.PutDBInGear ("gear_onuse", stuffID * 5 + i, ref gearget);
                EquipText[i].text = AF.fomula.GearNameGenerater (gearget);
            } else {
                EquipImage[i].sprite = AF.item.sprite_unknow;
                EquipText[i].text = AF.MC.GetString (48);
            }
        }

        List<int> stuffSkillid = AF.StuffDB.StuffSkills (stuffID);
        // All five slots are hidden, and then only the first skillLock of them are shown. Both
        // Skills and stuffSkillid must hold at least that many entries.
        for (int i = 0; i < 5; i++) {
            Skills[i].SetActive (false);
        }
        // skill slot get from db
        for (int i = 0; i < AF.User.ReadInt ("stuff", "skillLock", stuffID); i++) {
            Skills[i].SetActive (true);
            // fill in skill image and text
            if (stuffSkillid[i] != 999) {
                SkillImage[i].sprite = AF.item.Skills[stuffSkillid[i]];
                SkillText[i].text = AF.Sys.ReadString ("Skill", "name" + AF.Lang[AF.LanguageSetting], stuffSkillid[i]);
            } else {
                SkillImage[i].sprite = AF.item.sprite_unknow;
                SkillText[i].text = AF.MC.GetString (49);
            }
        }
        // Renaming is allowed only after the "BossSkills5" entry exists in user_data.
        if (AF.User.Exist ("user_data", "BossSkills5", 0)) {
            Inputf.interactable = true;
            LittleSign.SetActive (true);
        } else {
            Inputf.interactable = false;
            LittleSign.SetActive (false);
        }
    }
    public void Close () {
        gameObject.SetActive (false);
    }
    public void ElementDetailDisplay () {
        // The table's own active state decides the direction of the toggle. The button label swaps
        // between the two strings, so each press reverses the previous one.
        if (ElementDetail.activeSelf) {
            ElementDetail.SetActive (false);
            button_text.text = AF.MC.GetString (22);
            foreach (SpriteRenderer image in EquipImage) {
                image.gameObject.SetActive (true);
            }
        } else {
            foreach (SpriteRenderer image in EquipImage) {
                image.gameObject.SetActive (false);
            }
            ElementDetail.SetActive (true);
            button_text.text = AF.MC.GetString (18);
            for (int i = 0; i < 6; i++) {
                int atk_min = 0;
                int atk_max = 0;
                ElementText[i].text = AF.MC.GetString (5 + i) + " ATK";
                ElementText[i].color = AF.MagicColor[i] / 255.0f;
                for (int j = 0; j < 5; j++) {
                    // Gear whose ID is below GearCode[7] counts toward elemental attack; the loop
                    // below counts the rest toward defence. Element i matches a stored magic
                    // value of i + 1.
                    if (AF.User.IDExist ("gear_onuse", stuffID * 5 + j) && AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + j) < AF.GearCode[7] && AF.User.ReadInt ("gear_onuse", "magic", stuffID * 5 + j) == i + 1) {
                        atk_min += AF.User.ReadInt ("gear_onuse", "magic_ATK_min", stuffID * 5 + j);
                        atk_max += AF.User.ReadInt ("gear_onuse", "magic_ATK_max", stuffID * 5 + j);
                    }
                }
                ElementValue[i].text = atk_min.ToString () + " - " + atk_max.ToString ();
            }
            // Defence rows 6 to 11 reuse the element names and colours at index i - 6. They count
            // gear with an ID at or above GearCode[7] and sum the same magic_ATK_min and
            // magic_ATK_max fields as the attack rows.
            for (int i = 6; i < 12; i++) {
                int atk_min = 0;
                int atk_max = 0;
                ElementText[i].text = AF.MC.GetString (5 + i - 6) + " DEF";
                ElementText[i].color = AF.MagicColor[i - 6] / 255.0f;
                for (int j = 0; j < 5; j++) {
                    if (AF.User.IDExist ("gear_onuse", stuffID * 5 + j) && AF.User.ReadInt ("gear_onuse", "gearID", stuffID * 5 + j) >= AF.GearCode[7] && AF.User.ReadInt ("gear_onuse", "magic", stuffID * 5 + j) == i - 6 + 1) {
                        atk_min += AF.User.ReadInt ("gear_onuse", "magic_ATK_min", stuffID * 5 + j);
                        atk_max += AF.User.ReadInt ("gear_onuse", "magic_ATK_max", stuffID * 5 + j);
                    }
                }
                ElementValue[i].text = atk_min.ToString () + " - " + atk_max.ToString ();
            }
        }
    }
    public void ChangeName () {
        // The text is written as typed, and Reset later reads it back into the placeholder.
        AF.User.WriteString ("stuff", "Name", stuffID, Inputf.text);
    }
    public void SignClicked () {
        // The message shows three localized strings from the shared string table.
        AF.MC.ShowOverallUI (AF.MC.GetString (282), AF.MC.GetString (283), AF.MC.GetString (74));
    }
}
