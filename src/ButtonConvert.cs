/*
 * Button and panel handlers for a character ("stuff") detail screen. Gear slot buttons open
 * storage to choose gear, remove gear or show the equipped item. Skill slot buttons open the skill
 * picker, remove a skill or show its info. TutorUI pages through tutorial text that it wraps
 * without breaking markup tags. UI_Skill builds category tabs and either equips a skill or, in
 * enemy mode, browses enemy entries. Most handlers read the selected stuff ID from
 * AF.UI_s.Stuff_detail's UI_StuffDetail, read and write the AF.User and AF.Sys tables, and call
 * UI_StuffDetail.Reset after a change so the detail panel is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Data;



#region 鍛治工房

/// <summary>
/// One instance per gear slot. code is the slot index, and the equipped gear is stored in
/// "gear_onuse" row StuffID * 5 + code; for example, stuff 3 in slot 2 uses row 17.
/// </summary>
public class SwitchGearButton : MonoBehaviour {
    public int code;

    /// <summary>
    /// Opens storage to pick gear for this slot, with a mode chosen from the equipped skills. For
    /// code 0: skill 203 gives 9, else 204 gives 4, else 1. For code 1: 201 with 202 gives 4, 201
    /// alone gives 3, otherwise 2, and 203 overrides any of these with 10. Any other code gives
    /// code + 3; for example, slot 3 gives mode 6.
    /// </summary>
    public void button()
    {
        int result = 0;
        int StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        if(code <= 1)
        {
            // Collects the skills in skill slots 0-4, skipping empty slots, so the Contains checks
            // below see only skills that are set.
            List<int> stuffskills = new List<int>();
            for (int n = 0; n < 5; n++)
                if (AF.User.Exist("stuff", "skill" + n.ToString(), StuffID))
                    stuffskills.Add(AF.User.ReadInt("stuff", "skill" + n.ToString(), StuffID));
            if(code == 0)
            {
                if (stuffskills.Contains(203))//狩りのスキル
                    result = 9;
                else if (stuffskills.Contains(204))//料理のスキル
                    result = 4;
                else
                    result = code + 1;
            }else if(code == 1)
            {
                if (stuffskills.Contains(201))//採掘系
                {
                    if (stuffskills.Contains(202))//伐採系
                        result = 4;
                    else
                        result = 3;
                }else
                    result = code + 1;
                // This check comes after the 201/202 branch, so it takes precedence over them.
                if (stuffskills.Contains(203))//狩りのスキル
                    result = 10;
            }else
                result = code + 3;
        }else
            result = code + 3;

        AF.UI_s.Gear_result.SetActive(true);
        AF.UI_s.Storage.SetActive(true);
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Mode = result;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().GearPosition = code;
        AF.UI_s.Storage.GetComponentInChildren<DisplayStorage>().Display();
    }

    /// <summary>
    /// Removes the gear in this slot, then Reset redraws the detail panel so it no longer shows
    /// that gear.
    /// </summary>
    public void unequip()
    {
        int StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.UnEquipGear(StuffID, code);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    /// <summary>
    /// Reuses the craft result panel as a read-only view of the gear in this slot, and returns
    /// silently if the slot row is missing. Per-item text comes from the AF.Sys "gear" table by
    /// gear ID. Rolled stats and price come from the "gear_onuse" row through PutDBInGear. The
    /// wearer's experience comes from "stuff_skill".
    /// </summary>
    public void displayGearDetail()
    {
        int StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        if (!AF.User.IDExist("gear_onuse", StuffID * 5 + code)) return;
        AF.UI_s.Gear_result.SetActive(true);
        AF.UI_s.Gear_result.transform.FindChild("Background").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        // Storage is hidden here so only the detail panel shows, whereas button() shows both.
        AF.UI_s.Storage.SetActive(false);
        CraftResult CR = AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>();
        CR.gameObject.transform.position = new Vector3(0, -11f, 0);
        CR.titleText.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 24);
        CR.titleText.text = AF.MC.GetString(55);

        int TargetGearID = AF.User.ReadInt("gear_onuse", "gearID", StuffID * 5 + code);
        AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().gearID = TargetGearID;
        CR.Display.sprite = AF.item.GearList[TargetGearID];
        // Gear IDs at or above GearCode[7] get a blank hand line and no "hand" lookup. Below that,
        // hand value 1 or 2 selects language entry 3 or 4, and any other value is only logged.
        if(TargetGearID >= AF.GearCode[7])
            CR.hand.text = " ";
        else
        {
            switch (AF.Sys.ReadInt("gear", "hand", TargetGearID))
            {
                case 1:
                    CR.hand.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 3);
                    break;
                case 2:
                    CR.hand.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 4);
                    break;
                default:
                    Debug.Log("wrong hand number");
                    break;
            }
        }
        GearClass gearDB = new GearClass();
        AF.UI_s.PutDBInGear("gear_onuse", StuffID * 5 + code, ref gearDB);
        CR.GearName.text = AF.fomula.GearNameGenerater(gearDB);
        // The [GearCode[10], GearCode[11]) range is tested before the GearCode[7] threshold, so
        // its layout takes precedence. In this range ATKmin is an index into AF.Attribute; for
        // example, ATKmin 2 and ATKmax 5 give Attribute[2] + " + 5".
        if(TargetGearID >= AF.GearCode[10] && TargetGearID < AF.GearCode[11])
            CR.GearATK.text = AF.Attribute[gearDB.ATKmin] + " + " + gearDB.ATKmax;
        else if(TargetGearID >= AF.GearCode[7])
            CR.GearATK.text = "DEF " + gearDB.ATKmin + "-" + gearDB.ATKmax;
        else
            CR.GearATK.text = "ATK " + gearDB.ATKmin + "-" + gearDB.ATKmax;
        // magic 0 means no magic line and no outline. Magic n ≥ 1 uses language entry n + 4 and
        // color MagicColor[n - 1], divided by 255 because it is stored as 0-255 components.
        if (gearDB.magic == 0)
        {
            CR.GearMATK.text = " ";
            CR.Display.GetComponent<SpriteOutline>().enabled = false;
        }
        else
        {
            if(TargetGearID >= AF.GearCode[10] && TargetGearID < AF.GearCode[11])
            {
                // In this gear range, mATK_min chooses the format: 0 is flat ATK, 1 is ATK
                // percent, 2 is flat DEF and 3 is DEF percent. Any other value leaves GearMATK
                // with its previous text.
                switch (gearDB.mATK_min)
                {
                    case 0:
                        CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " ATK + " + gearDB.mATK_max;
                        break;
                    case 1:
                        CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " ATK + " + gearDB.mATK_max + "%";
                        break;
                    case 2:
                        CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " DEF + " + gearDB.mATK_max;
                        break;
                    case 3:
                        CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " DEF + " + gearDB.mATK_max + "%";
                        break;
                }
            }else if(TargetGearID >= AF.GearCode[7])
                CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " DEF " + gearDB.mATK_min + "-" + gearDB.mATK_max;
            else
                CR.GearMATK.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], gearDB.magic + 4) + " ATK " + gearDB.mATK_min + "-" + gearDB.mATK_max;
            CR.GearMATK.color = AF.MagicColor[gearDB.magic - 1] / 255f;
            CR.Display.GetComponent<SpriteOutline>().enabled = true;
            CR.Display.GetComponent<SpriteOutline>().color = AF.MagicColor[gearDB.magic - 1] / 255f;
        }

        CR.Grow.text = AF.Attribute[AF.Sys.ReadInt("gear", "grow_type", TargetGearID)] + " "
            + AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 11) + " lv" + AF.Sys.ReadInt("gear", "grow", TargetGearID);
        int skillID = AF.Sys.ReadInt("gear", "skill", TargetGearID);

        CR.SkillSprite.sprite = AF.item.Skills[skillID];
        // s picks label 12-15 by which of the four [SkillCode[n], SkillCode[n + 1]) ranges
        // contains skillID. Outside all of them, s stays 0.
        int s = 0;
        for (int n = 0; n < 4; n++)
            if (skillID >= AF.SkillCode[n] && skillID < AF.SkillCode[n + 1])
                s = 12 + n;

        CR.Skill.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], s) + "\n" + AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);
        CR.Detail.text = AF.Sys.ReadString("gear", "detail" + AF.Lang[AF.LanguageSetting], TargetGearID);
        CR.Price.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 16) + AF.User.ReadInt("gear_onuse", "price", StuffID * 5 + code);
        CR.Crafter.text = AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 17) + " " + AF.User.ReadString("stuff", "Name", gearDB.crafter);
        CR.Button.text = AF.MC.GetString(18);
        CR.Button1.transform.parent.gameObject.SetActive(false);
        CR.SkillExp.gameObject.SetActive(true);
        // A missing "stuff_skill" entry counts as 0 exp. A value of 999 shows string 28 in yellow
        // instead of the "EXP x / y" progress text.
        int Exp;
        if (AF.User.Exist("stuff_skill", "stuff" + StuffID.ToString(), skillID))
            Exp = AF.User.ReadInt("stuff_skill", "stuff" + StuffID.ToString(), skillID);
        else
            Exp = 0;
        if (Exp == 999)
        {
            CR.SkillExp.text = AF.MC.GetString(28);
            CR.SkillExp.color = Color.yellow;
        }else
        {
            CR.SkillExp.text = "EXP " + Exp.ToString() + " / " + AF.Sys.ReadInt("Skill", "exp", skillID);
            CR.SkillExp.color = Color.white;
        }
    }
}

#endregion

#region スキル関連

/// <summary>
/// One instance per skill slot. SkillPosition selects the column "skill" + SkillPosition in the
/// "stuff" table.
/// </summary>
public class SwitchSkillButton : MonoBehaviour {
    public int SkillPosition;

	/// <summary>
	/// Sets up the shared skill picker for this slot before calling Reset, because Reset reads
	/// enemy and StuffID to build its tabs, and ChangeSkill later writes to slot SkillPo.
	/// </summary>
	public void Click () {
        AF.UI_s.Skill_UI.SetActive(true);
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().enemy = false;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().SkillPo = SkillPosition;
        AF.UI_s.Skill_UI.GetComponent<UI_Skill>().Reset();
	}

    /// <summary>
    /// Clears this skill slot, then refreshes the detail panel.
    /// </summary>
    public void TakeOffSkill()
    {
        int StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        AF.UI_s.UnEquipSkill(SkillPosition, StuffID);
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
    }

    /// <summary>
    /// Returns silently when the slot is empty. Otherwise it shows the skill name and detail plus
    /// an exp line in the common message window, using the same 999 rule as the gear detail.
    /// </summary>
    public void ShowSkillInfo()
    {
        int StuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
        if (!AF.User.Exist("stuff", "skill" + SkillPosition.ToString(), StuffID)) return;
        int skillID = AF.User.ReadInt("stuff", "skill" + SkillPosition.ToString(), StuffID);
        int Exp;
        string EXP = null;
        if (AF.User.Exist("stuff_skill", "stuff" + StuffID.ToString(), skillID))
            Exp = AF.User.ReadInt("stuff_skill", "stuff" + StuffID.ToString(), skillID);
        else
            Exp = 0;
        if (Exp == 999)
            EXP = AF.MC.GetString(28);
        else
            EXP = "EXP " + Exp.ToString() + " / " + AF.Sys.ReadInt("Skill", "exp", skillID);
        AF.MC.ShowOverallUI(AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID),
             AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], skillID) + "\n" + EXP,
             AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], 18));
    }
}

#endregion

#region 説明ウィンドウ

/// <summary>
/// A paged tutorial window. ID is the page being shown, and availableID is the highest page reached
/// so far, which the arrows cannot go beyond.
/// </summary>
public class TutorUI : MonoBehaviour {
    public Text T;
    public int ID;
    int availableID;
    public Button leftB;
    public Button rightB;

    /// <summary>
    /// Builds the page text from tutorial entry iD for the current language, prefixed with string
    /// 216 and a newline. Rich-text tags are written around each visible character, so an inserted
    /// line break never falls inside a tag. For example, "&lt;color=red&gt;ab&lt;/color&gt;"
    /// becomes "&lt;color=red&gt;a&lt;/color&gt;&lt;color=red&gt;b&lt;/color&gt;".
    /// </summary>
    public void SetTutor(int iD)
    {
        // Language 0 breaks at the first space once a line reaches 40 characters. Other languages
        // break after every 20 characters, wherever that falls.
        int LineCharaNum = 40;
        if (AF.LanguageSetting != 0) LineCharaNum = 20;

        ID = iD;
        // Records iD as reached before SetButtons computes the arrow colors.
        SetAvailable(iD);
        string TutorialText = AF.MC.GetString(216) + "\n";
        char[] wordA = AF.Sys.ReadString("tutorial", AF.Language[AF.LanguageSetting], iD).ToCharArray();
        int lineChara = 0;
        // previousNoBackSla collects the opening tag and previousBackSla builds the matching
        // closing tag; for example, "<color=red>" gives "<color=red>" and "</color>".
        string previousNoBackSla = null;
        string previousBackSla = null;
        bool surround = false;
        bool first = false;
        bool backStart = false;
        bool surroundEnd = false;
        for (int n = 0; n < wordA.Length; n++)
        {
            // A '<' not followed by '/' starts both tag buffers fresh. A '<' followed by '/'
            // starts skipping the source's closing tag, and its '>' switches the per-character
            // wrapping off.
            if(wordA[n] == '<' && wordA[n+1] != '/')
            {
                surround = true;
                first = false;
                previousNoBackSla = null;
                previousNoBackSla += wordA[n];
                previousBackSla = null;
                previousBackSla += wordA[n];
                previousBackSla += '/';
                continue;
            }else if(wordA[n] == '<' && wordA[n + 1] == '/')
            {
                backStart = true;
                continue;
            }else if (backStart)
            {
                if(wordA[n] == '>')
                {
                    backStart = false;
                    surroundEnd = false;
                    continue;
                }
                continue;
            }else if (surround)
            {
                // After '=' the rest of the tag goes only into the opening buffer.
                if (first)
                {
                    previousNoBackSla += wordA[n];
                    if (wordA[n] == '>')
                    {
                        surround = false;
                        surroundEnd = true;
                    }
                    continue;
                }
                else
                {
                    // Before '=', each character goes into both buffers. At '=', the closing
                    // buffer is finished with '>', so the value (for example "red") goes only into
                    // the opening tag.
                    if (wordA[n] == '=')
                    {
                        previousNoBackSla += wordA[n];
                        previousBackSla += ">";
                        first = true;
                        continue;
                    }
                    else
                    {
                        previousNoBackSla += wordA[n];
                        previousBackSla += wordA[n];
                        // A tag with no value ends here.
                        if (wordA[n] == '>')
                        {
                            surround = false;
                            surroundEnd = true;
                        }
                        continue;
                    }
                }
            }

            // '@' characters are dropped and do not count toward the line length.
            if (wordA[n] == '@')
            {
                continue;
            }
            else
            {
                if (surroundEnd)
                {
                    // The final character gets two trailing spaces and no wrap check.
                    if (n == wordA.Length - 1)
                        TutorialText = TutorialText + previousNoBackSla + wordA[n] + previousBackSla + "  ";
                    else
                    {
                        TutorialText = TutorialText + previousNoBackSla + wordA[n] + previousBackSla;
                        lineChara++;
                        // In language 0, lineChara keeps growing past 40 until a space arrives,
                        // then resets to 0.
                        if (lineChara >= LineCharaNum)
                        {
                            if (AF.LanguageSetting == 0)
                            {
                                if (wordA[n] == ' ')
                                {
                                    TutorialText += "\n";
                                    lineChara = 0;
                                }
                            }
                            else
                            {
                                TutorialText += "\n";
                                lineChara = 0;
                            }
                        }
                    }
                }
                else
                {
                    if (n == wordA.Length - 1)
                        TutorialText = TutorialText + wordA[n] + "  ";
                    else
                    {
                        TutorialText += wordA[n];
                        lineChara++;
                        if (lineChara >= LineCharaNum)
                        {
                            if (AF.LanguageSetting == 0)
                            {
                                if (wordA[n] == ' ')
                                {
                                    TutorialText += "\n";
                                    lineChara = 0;
                                }
                            }
                            else
                            {
                                TutorialText += "\n";
                                lineChara = 0;
                            }
                        }
                    }
                }
            }
        }
        T.text = TutorialText;
        SetButtons();
    }

    /// <summary>
    /// Keeps only the largest id seen, so lower ids never reduce availableID.
    /// </summary>
    public void SetAvailable(int id)
    {
        if (availableID >= id)
            return;
        availableID = id;
    }

    /// <summary>
    /// Steps by i and clamps the result to 0..availableID. For example, with ID 3, availableID 3
    /// and i = 1, the page stays at 3.
    /// </summary>
    public void ResetTutor(int i)
    {
        int id = ID + i;
        if (id < 0)
            id = 0;
        else if (id > availableID)
            id = availableID;
        SetTutor(id);
    }

    /// <summary>
    /// Red marks a direction that has another page, and white marks the end.
    /// </summary>
    private void SetButtons()
    {
        if(availableID > ID)
            rightB.image.color = Color.red;
        else
            rightB.image.color = Color.white;
        if(ID > 0)
            leftB.image.color = Color.red;
        else
            leftB.image.color = Color.white;
    }
}

#endregion

#region スキル選択画面

/// <summary>
/// A single panel with two modes chosen by enemy: a skill picker for slot SkillPo of stuff StuffID,
/// or an enemy book. In Buttons, skill mode uses tabs from index 0 for the four skill categories,
/// and enemy mode uses tabs from index 4 for magic types.
/// </summary>
public class UI_Skill : MonoBehaviour {//スキルの選択
    public int StuffID;
    public int SkillPo;
    public Text title;
    public List<GameObject> Buttons;
    public DisplaySkills DS;
    public Text skillName;
    public Text skillCode;
    public Text skillDetail;
    public Image skillImage;
    public int DisplayingSkillID;
    public Text skillExp;
    public bool enemy;

    //図鑑用
    public GameObject enemyDisplay;
    public GameObject skillDisplay;
    public List<Text> enemy_texts;
    public List<Image> enemy_images;

    public GameObject HardButton;

    /// <summary>
    /// Rebuilds the tabs for the current mode and opens the first one, so enemy (and StuffID in
    /// skill mode) must be set before calling this.
    /// </summary>
    public void Reset()
    {
        if (enemy)
        {
            title.text = AF.MC.GetString(63);
            enemyDisplay.SetActive(true);
            skillDisplay.SetActive(false);
            // Enemy mode keeps one flag per magic type 0-6, set when any registered enemy among
            // IDs 0-78 and 178 has that type.
            List<bool> BoolArray = new List<bool>();
            for (int n = 0; n < 7; n++)
                BoolArray.Add(false);
            foreach (GameObject G in Buttons)
                G.SetActive(false);
            for (int n = 0; n < 79; n++)
            {
                if (AF.User.Exist("EnemyAvailable", "available", n))
                {
                    int EMagic = AF.Sys.ReadInt("enemy", "magic", n);
                    BoolArray[EMagic] = true;
                }
            }
            if (AF.User.Exist("EnemyAvailable", "available", 178))
            {
                int EMagic = AF.Sys.ReadInt("enemy", "magic", 178);
                BoolArray[EMagic] = true;
            }
            // Active tabs are packed from Buttons[4] in magic order, so a tab's index can differ
            // from its magic type. For example, if only types 0 and 3 are present, Buttons[4]
            // holds 0 and Buttons[5] holds 3, and SkillTabButton.SkillCode keeps the real type.
            int Bnum = 0;
            for (int n = 0; n < 7; n++)
            {
                if (BoolArray[n])
                {
                    Buttons[Bnum + 4].SetActive(true);
                    if (n == 0)
                    {
                        Buttons[Bnum + 4].GetComponentInChildren<Text>().text = AF.MC.GetString(44);
                        Buttons[Bnum + 4].GetComponentInChildren<Text>().color = Color.white;
                    }
                        
                    else
                    {
                        Buttons[Bnum + 4].GetComponentInChildren<Text>().text = AF.MC.GetString(4 + n);
                        Buttons[Bnum + 4].GetComponentInChildren<Text>().color = AF.MagicColor[n - 1] / 255f;
                    }
                    Buttons[Bnum + 4].GetComponent<SkillTabButton>().SkillCode = n;
                    Bnum++;
                }
            }
            ChangeTab(4);
        }
        else
        {
            // At tutorial step 8, tutorial page 21 is shown.
            if (AF.User.ReadInt("user_data", "tutorial", 0) == 8)
                AF.MC.SetTutorUI(21);
            title.text = AF.MC.GetString(56);
            enemyDisplay.SetActive(false);
            skillDisplay.SetActive(true);
            List<bool> BoolArray = new List<bool>();
            for (int n = 0; n < 4; n++)
                BoolArray.Add(false);
            foreach (GameObject G in Buttons)
                G.SetActive(false);
            // A category is enabled when the stuff has a skill in its range with exp 999, or has
            // one equipped via StuffEquipmentSkill, so a category with an equipped skill appears
            // even when none of its skills is at 999.
            for (int n = 0; n < AF.SkillCode[4]; n++)
            {
                if (AF.User.Exist("stuff_skill", "stuff" + StuffID.ToString(), n)
                    && AF.User.ReadInt("stuff_skill", "stuff" + StuffID.ToString(), n) == 999)
                {
                    for (int m = 0; m < 4; m++)
                    {
                        if (!BoolArray[m] && n >= AF.SkillCode[m] && n < AF.SkillCode[m + 1])
                            BoolArray[m] = true;
                    }
                }
            }
            List<int> equipSkill = AF.UI_s.StuffEquipmentSkill(StuffID);
            foreach (int n in equipSkill)
            {
                for (int m = 0; m < 4; m++)
                {
                    if (n >= AF.SkillCode[m] && n < AF.SkillCode[m + 1])
                        BoolArray[m] = true;
                }
            }
            // Active skill tabs are packed from Buttons[0] and labelled with string 93 + category.
            int Bnum = 0;
            for (int n = 0; n < 4; n++)
            {
                if (BoolArray[n])
                {
                    Buttons[Bnum].SetActive(true);
                    Buttons[Bnum].GetComponentInChildren<Text>().text = AF.MC.GetString(93 + n);
                    Buttons[Bnum].GetComponent<SkillTabButton>().SkillCode = n;
                    Bnum++;
                }
            }
            // With no category enabled, a message is shown and the panel closes without opening a
            // tab.
            if (!(BoolArray[0] || BoolArray[1] || BoolArray[2] || BoolArray[3]))
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(27), AF.MC.GetString(18));
                Close();
                return;
            }
            ChangeTab(0);
        }
    }

    /// <summary>
    /// TabID is an index into Buttons, not a category. Making the chosen tab non-interactable marks
    /// it as current, and DS.Display receives the code stored on that tab.
    /// </summary>
    public void ChangeTab(int TabID)
    {
        foreach (GameObject G in Buttons)
            G.GetComponent<Button>().interactable = true;
        Buttons[TabID].GetComponent<Button>().interactable = false;
        DS.Display(Buttons[TabID].GetComponent<SkillTabButton>().SkillCode);
    }

    /// <summary>
    /// Records DisplayingSkillID, which ShowEnemyMaterial, HardButtonClick and ChangeSkill read
    /// later. In enemy mode, skillID is an enemy ID.
    /// </summary>
    public void DisplaySkillDetail(int skillID)
    {
        if (enemy)
        {
            DisplayingSkillID = skillID;
            enemy_images[0].sprite = AF.item.Enemys[skillID];
            enemy_texts[0].text = AF.Sys.ReadString("enemy", "name" + AF.Lang[AF.LanguageSetting], skillID);
            int magic = AF.Sys.ReadInt("enemy", "magic", skillID);
            if (magic == 0)
            {
                enemy_texts[1].text = AF.MC.GetString(44);
                enemy_texts[1].color = Color.white;
            }
            else
            {
                enemy_texts[1].text = AF.MC.GetString(4 + magic);
                enemy_texts[1].color = AF.MagicColor[magic - 1] / 255f;
            }
            enemy_texts[2].text = AF.Sys.ReadString("enemy", "detail" + AF.Lang[AF.LanguageSetting], skillID);
            ShowEnemyMaterial();
            HardButton.SetActive(false);
            // The hard button is offered only for enemy IDs 1-77 whose +100 counterpart is
            // registered, and it starts labelled with string 37.
            if(skillID > 0 && skillID < 78 && AF.User.IDExist("EnemyAvailable", skillID + 100))
            {
                HardButton.SetActive(true);
                HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(37);
            }
        }
        else
        {
            skillName.text = AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], skillID);
            for (int n = 0; n < 4; n++)
                if (skillID >= AF.SkillCode[n] && skillID < AF.SkillCode[n + 1])
                    skillCode.text = AF.MC.GetString(12 + n);
            skillImage.sprite = AF.item.Skills[skillID];
            skillDetail.text = AF.Sys.ReadString("Skill", "detail" + AF.Lang[AF.LanguageSetting], skillID);

            DisplayingSkillID = skillID;
            // Exp is read for the stuff currently open in Stuff_detail, not from the StuffID
            // field.
            int stuffID = AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().stuffID;
            int Exp;
            if (AF.User.Exist("stuff_skill", "stuff" + stuffID.ToString(), skillID))
                Exp = AF.User.ReadInt("stuff_skill", "stuff" + stuffID.ToString(), skillID);
            else
                Exp = 0;
            if (Exp == 999)
            {
                skillExp.text = AF.MC.GetString(28);
                skillExp.color = Color.yellow;
            }
            else
            {
                skillExp.text = "EXP " + Exp.ToString() + " / " + AF.Sys.ReadInt("Skill", "exp", skillID);
                skillExp.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Fills material slots 0-2 for DisplayingSkillID, using image n + 1 and text n + 3. A slot
    /// with no "item" entry for this enemy is left as it was.
    /// </summary>
    void ShowEnemyMaterial()
    {
        for(int n = 0; n < 3; n++)
        {
            if (AF.User.Exist("EnemyAvailable", "item" + n.ToString(), DisplayingSkillID))
            {//図鑑に登録されている場合のみ1〜3番目の素材を表示
                if (AF.User.ReadInt("EnemyAvailable", "item" + n.ToString(), DisplayingSkillID) > 0)
                {//素材を見つけた場合は真実を表示
                    int itemID = AF.Sys.ReadInt("enemy", "item" + n.ToString(), DisplayingSkillID);
                    enemy_images[n + 1].sprite = AF.item.GearList[itemID];
                    enemy_texts[n + 3].text = AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], itemID);
                }
                else {//素材を見つけていなければunknow
                    enemy_images[n + 1].sprite = AF.item.sprite_unknow;
                    enemy_texts[n + 3].text = AF.MC.GetString(91);
                }
            }
        }
    }

    /// <summary>
    /// Toggles between the enemy ID and its +100 variant (for example 12 → 112 → 12), changes the
    /// label, and refreshes only the materials; the name, image and detail stay the same.
    /// </summary>
    public void HardButtonClick()
    {
        if(DisplayingSkillID < 100)
        {
            DisplayingSkillID += 100;
            HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(35);
            ShowEnemyMaterial();
        }else
        {
            DisplayingSkillID -= 100;
            HardButton.GetComponentInChildren<Text>().text = AF.MC.GetString(37);
            ShowEnemyMaterial();
        }
    }

    /// <summary>
    /// Equips DisplayingSkillID into slot SkillPo. It refuses with message 50 if the stuff already
    /// has that skill. Otherwise the old skill in the slot is removed through UnEquipSkill before
    /// the new ID is written.
    /// </summary>
    public void ChangeSkill()
    {
        List<int> stuffSkills = AF.StuffDB.StuffSkills(StuffID);
        if (stuffSkills.Contains(DisplayingSkillID))
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(50), AF.MC.GetString(18));
            return;
        }
        AF.UI_s.UnEquipSkill(SkillPo, StuffID);
        AF.User.WriteInt("stuff", "skill" + SkillPo.ToString(), StuffID, DisplayingSkillID);
        // For skill 203, gear in slot 1 is always removed, and gear in slot 0 is removed when its
        // ID is at least GearCode[7] or its hand value is 2.
        if(DisplayingSkillID == 203)
        {//狩りのスキルの場合左手に武器を持っていると外す
            if (AF.User.IDExist("gear_onuse", StuffID * 5 + 1))
                AF.UI_s.UnEquipGear(StuffID, 1);
            if (AF.User.IDExist("gear_onuse", StuffID * 5 + 0))
            {
                int weapon = AF.User.ReadInt("gear_onuse", "gearID", StuffID * 5 + 0);
                if (weapon >= AF.GearCode[7])
                    AF.UI_s.UnEquipGear(StuffID, 0);
                else if(AF.Sys.ReadInt("gear", "hand", weapon) == 2)
                    AF.UI_s.UnEquipGear(StuffID, 0);
            }
        }
        AF.UI_s.Stuff_detail.GetComponent<UI_StuffDetail>().Reset();
        // At tutorial step 8, this advances the step to 9, shows page 23, runs tutorial(5), and
        // hides the detail and overview panels.
        if(AF.User.ReadInt("user_data", "tutorial", 0) == 8)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 9);
            AF.MC.SetTutorUI(23);
            AF.UI_s.tutorial(5);
            AF.UI_s.Stuff_detail.SetActive(false);
            AF.UI_s.Stuff_Overview.SetActive(false);
        }
        Close();
    }

    /// <summary>
    /// In enemy mode, Book_new is also hidden before the panel itself.
    /// </summary>
    public void Close()
    {
        if(enemy)
            AF.UI_s.Book_new.SetActive(false);
        gameObject.SetActive(false);
    }

}

#endregion
