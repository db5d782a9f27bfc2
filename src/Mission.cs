/*
 * Fills one mission row and handles its deliver button, using table data read through AF.Sys and
 * AF.User. Reset must run first. It stores the mission ID and the owning MissionDisplay, sets the
 * portrait and texts, and uses the mission's "required" string to decide whether the button is
 * interactable. It also builds the reward line from the "reward" string. Deliver later uses the
 * stored ID to either start the mission's event and close the list, or grant the reward, open
 * follow-up missions and ask the MissionDisplay to rebuild every row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour
{
    public Text MissionName;
    public Text MissionDetail;
    public Text Reward;
    public Image Character;
    public Button deliver;
    public Text Value;
    private MissionDisplay MD;
    private int MissionID;

    public void Reset (int missionID,MissionDisplay md)
    {
        MissionID = missionID;
        MD = md;

        // A people value of 0 makes the portrait follow the BOSS setting: BOSS 1 picks sprite 0,
        // and any other value picks sprite 1.
        int character = AF.Sys.ReadInt("Mission", "people", MissionID);
        if (character == 0)
        {
            if (AF.User.ReadInt("user_data", "BOSS", 0) == 1)
            {
                character = 0;
            }
            else
            {
                character = 1;
            }
        }
        Character.sprite = AF.item.Character[character];
        // The speaker name and the mission name are each read from the column whose name is the
        // prefix plus AF.Lang[AF.LanguageSetting], and they are joined by a colon.
        MissionName.text = AF.Sys.ReadString("stuff", "name" + AF.Lang[AF.LanguageSetting], AF.Sys.ReadInt("Mission", "people", missionID)) + ":" + AF.Sys.ReadString("Mission", "name" + AF.Lang[AF.LanguageSetting], MissionID);
        MissionDetail.text = AF.Sys.ReadString("Mission", "detail" + AF.Lang[AF.LanguageSetting], MissionID);

        // Starts true; most branches below can only clear it, while the Z and S branches set it
        // explicitly.
        bool CanDeliver = true;

        string required = AF.Sys.ReadString("Mission", "required", MissionID);


        
        // Fields are separated by '@'. The first character of the first field chooses the kind of
        // check and the rest of that field is its number, as in "C500" or "G12@N5", where the
        // second field's leading letter is dropped unread.
        string[] Requires = required.Split('@');
        char[] First = Requires[0].ToCharArray();
        if (First[0] == 'Z')//start with setting flag
        {
            Value.gameObject.SetActive(false);
            // Z checks are fixed conditions chosen by number: 0 is met at once, 1 needs any of
            // missions 182, 205 or 214 stored with value 1, 2 needs both furnace and forge at row
            // 0, and 3 needs BossSkills4. Any other number leaves the button disabled.
            int functionID = int.Parse(Requires[0].Remove(0, 1));
            CanDeliver = false;
            switch (functionID)
            {
                case 0:
                    CanDeliver = true;
                    break;
                case 1:
                    if (AF.User.IDExist("Mission", 182) && AF.User.ReadInt("Mission", "mission", 182) == 1)
                    {
                        CanDeliver = true;
                    }
                    if (AF.User.IDExist("Mission", 205) && AF.User.ReadInt("Mission", "mission", 205) == 1)
                    {
                        CanDeliver = true;
                    }
                    if (AF.User.IDExist("Mission", 214) && AF.User.ReadInt("Mission", "mission", 214) == 1)
                    {
                        CanDeliver = true;
                    }
                    break;
                case 2:
                    if (AF.User.Exist("shop_item", "furnace", 0) && AF.User.Exist("shop_item", "forge", 0))
                    {
                        CanDeliver = true;
                    }
                    break;
                case 3:
                    if (AF.User.Exist("user_data", "BossSkills4", 0))
                    {
                        CanDeliver = true;
                    }
                    break;

            }

        }
        else if (First[0] == 'C')
        {
            // Worked case: "C500" with 320 money gives the text "320/500" and a disabled button.
            int moneyRequired = int.Parse(Requires[0].Remove(0, 1));
            if (AF.MC.getmoney() < moneyRequired)
            {
                CanDeliver = false;
            }
            Value.text = AF.MC.getmoney() + "/" + moneyRequired;
        }
        else if (First[0] == 'G')
        {
            int materialID = int.Parse(Requires[0].Remove(0, 1));
            int numRequired = int.Parse(Requires[1].Remove(0, 1));
            // A missing material row counts as zero held, so "G12@N5" then shows "0/5".
            if (!AF.User.Exist("material", "number", materialID))
            {
                CanDeliver = false;
                Value.text = "0/" + numRequired;
            }
            else
            {
                int Number = AF.User.ReadInt("material", "number", materialID);
                if (Number < numRequired)
                {
                    CanDeliver = false;
                }
                Value.text = Number + "/" + numRequired;

            }

        }
        else if (First[0] == 'W')
        {
            // W counts stored gear with the given gearID. Fields from the third on are stat tests;
            // a gear that fails one is taken off the count once, and its other tests are skipped.
            int code = int.Parse(Requires[0].Remove(0, 1));
            int Num = int.Parse(Requires[1].Remove(0, 1));
            int hasNum = 0;
            for (int i = 0; i < AF.User.CountID("gear_storage"); i++)
            {
                if (AF.User.ReadInt("gear_storage", "gearID", i) == code)
                {
                    hasNum++;
                    for (int j = 2; j < Requires.Length; j++)
                    {
                        char[] StatQ = Requires[j].ToCharArray();
                        if (StatQ[0] == 'M')
                        {
                            int Sq = int.Parse(Requires[j].Remove(0, 1));
                            if (AF.User.ReadInt("gear_storage", "magic", i) != Sq)
                            {
                                hasNum--;
                                break;
                            }
                        }
                        else if (StatQ[0] == 'A')
                        {
                            int Att = int.Parse(Requires[j].Remove(0, 1));
                            if (AF.User.ReadInt("gear_storage", "ATKmax", i) < Att)
                            {


                                hasNum--;
                                break;
                            }

                        }
                        else if (StatQ[0] == 'I')
                        {
                            int MAT = int.Parse(Requires[j].Remove(0, 1));
                            if (AF.User.ReadInt("gear_storage", "magic_ATK_max", i) < MAT)
                            {
                                hasNum--;
                                break;
                            }
                        }
                    }

                }
            }
            if (hasNum < Num)
            {
                CanDeliver = false;
            }

            Value.text = hasNum + "/" + Num;
        }
        else if (First[0] == 'K')
        {
            int EnemyID = int.Parse(Requires[0].Remove(0, 1));
            int Num = int.Parse(Requires[1].Remove(0, 1));
            // The third field is the kill type: 99 reads the EnemyAvailable table, and any other
            // value reads the column "stuff" plus that number in stuff_enemy.
            int KbytypeID = int.Parse(Requires[2].Remove(0, 1));
            int Number = 0;
            if (KbytypeID == 99)
            {
                // When the row is absent, Number stays 0, so the text reads "0/" plus the required
                // count.
                if (!AF.User.Exist("EnemyAvailable", "available", EnemyID))
                {
                    CanDeliver = false;
                }
                else
                {
                    // Except for IDs 78 and 178, an enemy's count is added to that of the ID 100
                    // above or below it. EnemyID 35 sums rows 35 and 135, and EnemyID 135 sums
                    // rows 135 and 35; the other table below pairs IDs the same way.
                    if (EnemyID == 78 || EnemyID == 178)
                    {
                        Number = AF.User.ReadInt("EnemyAvailable", "available", EnemyID);
                    }
                    else
                    {
                        if (EnemyID > 100)
                        {
                            Number = AF.User.ReadInt("EnemyAvailable", "available", EnemyID) + AF.User.ReadInt("EnemyAvailable", "available", EnemyID - 100);
                        }
                        else
                        {
                            Number = AF.User.ReadInt("EnemyAvailable", "available", EnemyID) + AF.User.ReadInt("EnemyAvailable", "available", EnemyID + 100);
                        }
                    }
                }
            }
            else
            {
                if (!AF.User.Exist("stuff_enemy", "stuff" + (KbytypeID), EnemyID))
                {
                    CanDeliver = false;
                }
                else
                {
                    if (EnemyID == 78 || EnemyID == 178)
                    {
                        Number = AF.User.ReadInt("stuff_enemy", "stuff" + (KbytypeID), EnemyID);
                    }
                    else
                    {
                        if (EnemyID > 100)
                        {
                            Number = AF.User.ReadInt("stuff_enemy", "stuff" + (KbytypeID), EnemyID) + AF.User.ReadInt("stuff_enemy", "stuff" + (KbytypeID), EnemyID - 100);
                        }
                        else
                        {
                            Number = AF.User.ReadInt("stuff_enemy", "stuff" + (KbytypeID), EnemyID) + AF.User.ReadInt("stuff_enemy", "stuff" + (KbytypeID), EnemyID + 100);
                        }
                    }
                }
            }
            if (Number < Num)
            {
                CanDeliver = false;
            }

            Value.text = Number + "/" + Num;
        }
        else if (First[0] == 'S')
        {
            int ID = int.Parse(Requires[0].Remove(0, 1));
            int Num = int.Parse(Requires[1].Remove(0, 1));

            int skillNum = 0;
            // Here the second field is a column suffix, not a count: it picks the column "stuff"
            // plus that number. Only the stored value 999 marks the skill as done and allows
            // delivery.
            if (AF.User.Exist("stuff_skill", "stuff" + Num, ID))
            {
                skillNum = AF.User.ReadInt("stuff_skill", "stuff" + Num, ID);
                if (skillNum == 999)
                {
                    CanDeliver = true;
                }
                else
                {
                    CanDeliver = false;
                }
            }
            else
            {
                CanDeliver = false;
            }
            // The Skill table's exp value is the target shown, and a stored 999 is displayed as
            // full, for example "40/40" rather than "999/40".
            int MAX = AF.Sys.ReadInt("Skill", "exp", ID);
            if (skillNum == 999)
            {
                Value.text = MAX + "/" + MAX;

            }
            else
            {
                Value.text = skillNum + "/" + MAX;
            }
        }


        if (CanDeliver)
        {
            deliver.interactable = true;
        }
        else
        {
            deliver.interactable = false;
        }

        string act = AF.Sys.ReadString("Mission", "reward", MissionID);
        string[] Actions = act.Split('@');
        string Name = null;
        bool GiveSkill = false;
        bool GiveRelation = false;
        bool GiveAward = false;
        for (int j = 0; j < Actions.Length; j++)
        {
            char[] actType = Actions[j].ToCharArray();
            if (actType[0] == 'C')
            {
                // Name starts null, so this check adds a comma only between entries and never
                // before the first.
                if (Name != null)
                {
                    Name += ",";
                }
                int amo = int.Parse(Actions[j].Remove(0, 1));
                Name += amo + "G";
            }
            else if (actType[0] == 'G')
            {
                if (Name != null)
                {
                    Name += ",";
                }
                // A G reward holds the gear ID and count separated by '^': "G3^2" becomes the name
                // of gear 3 followed by " x 2".
                string[] Number = Actions[j].Split('^');
                int code = int.Parse(Number[0].Remove(0, 1));
                int num = int.Parse(Number[1]);

                Name += AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], code) + " x " + num;
            }
            else if (actType[0] == 'I')
            {
                if (Name != null)
                {
                    Name += ",";
                }
                Name += AF.MC.GetString(186);
            }
            else if (actType[0] == 'D')
            {
                if (Name != null)
                {
                    Name += ",";
                }
                Name += AF.MC.GetString(284);
            }
            else if (actType[0] == 'S')
            {
                GiveSkill = true;

            }
            else if (actType[0] == 'R')
            {
                GiveRelation = true;
            }
            else if (actType[0] == 'A')
            {
                GiveAward = true;
            }

        }
        if (GiveSkill)
        {
            if (Name != null)
            {
                Name += ",";
            }
            Name += AF.MC.GetString(180);
        }
        if (GiveAward)
        {
            if (Name != null)
            {
                Name += ",";
            }
            Name += AF.MC.GetString(184);
        }
        if (GiveRelation)
        {
            if (Name != null)
            {
                Name += ",";
            }
            Name += AF.MC.GetString(185);
        }
        // Worked case: "C100@S1@G3^2" gives "100G,<gear name> x 2,<string 180>". If no entry adds
        // text, Name stays null, and concatenation turns it into an empty string after the colon.
        Reward.text = AF.MC.GetString(183)+":" + Name;


    }

    public void Deliver()
    { 
        
        // A mission with an event row only starts that event through AF.EC.Act and closes the
        // list; no reward is granted and no follow-up mission is opened here.
        if (AF.Sys.Exist("Mission", "event", MissionID))
        {
            AF.EC.Act(AF.Sys.ReadInt("Mission", "event", MissionID));
            MD.Close();
            return;
        }

        AF.MC.ReceiveMissionReword(MissionID);
        // The mission column lists follow-up missions as '@'-separated fields whose first
        // character is dropped. Each is stored with value 0, inserted when its row is absent and
        // overwritten otherwise, so repeated delivery adds no duplicate rows.
        if (AF.Sys.Exist("Mission", "mission", MissionID))
        {
            string act = AF.Sys.ReadString("Mission", "mission", MissionID);
            string[] Actions = act.Split('@');
            foreach (string s in Actions)
            {
                int ids = int.Parse(s.Remove(0, 1));
                if (!AF.User.Exist("Mission", "mission", ids))
                {
                    AF.User.InsertInto("Mission", new string[] { ids.ToString(), 0.ToString() });
                }
                else
                {
                    // 0 is the value MissionDisplay.Reset passes to AF.User.ReadID when it gathers
                    // the missions to list.
                    AF.User.WriteInt("Mission", "mission", ids, 0);
                }

            }

        }
        // Rebuilding destroys every row, this one included, and creates fresh ones from the
        // current mission list.
        MD.Reset();
    }
}
