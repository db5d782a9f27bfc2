/*
 * Drives the main scene from saved tables. On Start it creates the message log, shows the stored
 * money, spawns the pet and resumes the tutorial from the "tutorial" step saved in user_data.
 * Other code calls its helpers to change money and table values, unlock Advanture entries, recipes
 * and stuff skills, and place or pull stuff in shop slots. ReceiveMissionReword is the longest
 * path: it updates follow-up missions, takes the required cost, grants each reward, builds the
 * summary for ShowOverallUI and moves the tutorial step on. Update keeps one shop button under the
 * pet and shows the newest log entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainControl : MonoBehaviour
{
   
    public GameObject Overall_UI;
    /// <summary>
    /// Message log of at most 20 entries. Info_color holds the colour for the entry at the same
    /// index, so both lists must change together.
    /// </summary>
    System.Collections.Generic.List<string> Infos;
    System.Collections.Generic.List<Color> Info_color;
    public GameObject Boss;
    /// <summary>
    /// Receives the step id passed to SetTutorUI.
    /// </summary>
    public TutorUI Tutor;
    public NPCmoveInAndTalk NPC;
    /// <summary>
    /// Set by CreatePet. While it is not null, Update moves a shop button with it.
    /// </summary>
    public GameObject Pet;
    // Use this for initialization
    void Start()
    {
        // Both lists must exist before RenewInfo below and before the first Update, which reads
        // Infos every frame.
        Infos = new System.Collections.Generic.List<string>();
        Info_color = new System.Collections.Generic.List<Color>();
        RenewInfo(AF.MC.GetString(90));
        AF.UI_s.money.text = getmoney().ToString();
        CreatePet();
        // Hidden here. RollEvent may show it again through SetTutorUI.
        AF.UI_s.Tutor_UI.SetActive(false);

        RollEvent();
    }
   
    /// <summary>
    /// Runs steps first..last one after another as a coroutine. StopShowingTutor cancels it
    /// together with any other coroutine on this component.
    /// </summary>
    public void ShowTutorial(int first,int last)
    {
        StartCoroutine(ShowTutorialIE(first,last));
    }

    IEnumerator ShowTutorialIE(int first,int last)
    {
        for(int i = first; i <= last; i++)
        {
            // A range that starts at 7 or ends at 34 shows each step at once and holds it 3
            // seconds. Any other range waits 5 seconds before each step, so ShowTutorial(3,4)
            // shows step 3 after 5 s and step 4 after 10 s.
            if (first == 7||last==34)
            {
                AF.MC.SetTutorUI(i);
                yield return new WaitForSeconds(3);
            }
            else
            {
                yield return new WaitForSeconds(5);
                AF.MC.SetTutorUI(i);
            }
        }
        // Only a range ending at 34 marks the tutorial finished by storing 99. RollEvent treats 99
        // as its default case and closes the tutor panel.
        if (last == 34)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 99);
        }
    }

    /// <summary>
    /// Resumes the tutorial from the step saved in user_data, choosing a tutorial page and a tutor
    /// step for each value 0–11. Any other value, such as 99 or 100, just hides the tutor panel.
    /// </summary>
    private void RollEvent()
    {
        int cutScene = AF.User.ReadInt("user_data", "tutorial", 0);
        if (cutScene == 0)
        {
            // Step 0 with money already above zero is shown the same way as step 1.
            if (AF.MC.getmoney()>0)
            {
                AF.UI_s.tutorial(0);
                SetTutorUI(2);
                return;
            }
            // Mission 0 is inserted as ID 0 with value 1 when it is missing. AF.EC.Act(0) runs in
            // that case, and also whenever mission 0 is not 2.
            if (!AF.User.IDExist("Mission", 0))
            {
                AF.User.InsertInto("Mission", new string[] { 0.ToString(), 1.ToString() });
                AF.EC.Act(0);
            }else if (AF.User.ReadInt("Mission", "mission", 0) != 2)
            {
                AF.EC.Act(0);
            }
            AF.UI_s.tutorial(0);
        }
        else if (cutScene == 1)
        {
            AF.UI_s.tutorial(0);
            SetTutorUI(2);
        } 
        else if (cutScene == 2)
        {
            AF.UI_s.tutorial(1);
            SetTutorUI(3);
        }
        else if (cutScene == 3)
        {
            AF.UI_s.tutorial(2);
            SetTutorUI(5);
        } 
        else if (cutScene == 4)
        {
            AF.UI_s.tutorial(3);
            // Both steps are set back to back, and step 10 is the one sent last.
            SetTutorUI(11);
            SetTutorUI(10);
        } 
        else if (cutScene == 5)
        {
            AF.UI_s.tutorial(0);
            SetTutorUI(12);
        } 
        else if (cutScene == 6)
        {
            AF.UI_s.tutorial(4);
            SetTutorUI(13);
        } 
        else if (cutScene == 7)
        {
            AF.UI_s.tutorial(1);
            SetTutorUI(15);
        } 
        else if (cutScene == 8)
        {
            AF.UI_s.tutorial(1);
            SetTutorUI(15);
        }
        else if (cutScene == 9)
        {
            AF.UI_s.tutorial(5);
            SetTutorUI(23);

        } 
        else if (cutScene == 10)
        {
            AF.UI_s.tutorial(3);
            SetTutorUI(32);
        } 
        else if (cutScene == 11)
        {
            // Starts steps 33–34 and stores 99 at once, so a restart before the coroutine ends
            // will not replay them.
            ShowTutorial(33,34);
            AF.User.WriteInt("user_data", "tutorial", 0, 99);
        } 
        else
        {
            CloseTutorUI();
        }
    }

    
    public int getmoney()
    {

        // Money is read from storage on every call rather than cached, so getmoney and setmoney
        // both go through the saved table.
        return AF.User.ReadInt("user_data", "money", 0);
    }

    public void setmoney(int value)
    {
        // Negative totals are clamped to 0, so subtracting 50 from 30 stores 0. The label shows
        // the clamped value.
        if (value < 0)
        {
            value = 0;
        }
        AF.User.WriteInt("user_data", "money", 0, value);
        AF.UI_s.money.text = value.ToString();
    }


    // Update is called once per frame
    void Update()
    {

        if(Pet != null)
        {
            // Keeps shop button 25 eight units below the pet each frame.
            AF.UI_s.ShopItemButtons[25].transform.position = Pet.transform.position - new Vector3(0, 8, 0);
        }

        if (Infos.Count == 0)
        {
            return;
        }
        AF.UI_s.Info.text = Infos[Infos.Count - 1];//利用最後一個的狀態來呈現
        AF.UI_s.Info.color = Info_color[Info_color.Count - 1];
    }
    /// <summary>
    /// Opens the shared dialog and fills its three text fields. Callers pass strings that are
    /// already looked up through GetString.
    /// </summary>
    public void ShowOverallUI(string title, string main, string button)
    {
        Overall_UI.SetActive(true);
        Overall_UI.GetComponent<UI_overall>().title.text = title;
        Overall_UI.GetComponent<UI_overall>().main.text = main;
        Overall_UI.GetComponent<UI_overall>().button.text = button;
    }
    /// <summary>
    /// Marks a gear as craftable only the first time; if a CraftAvailable entry exists it does
    /// nothing. The code row for the gear's craft item uses the gear's "type" column as its ID,
    /// unlike UnlockCraft and NewReceiptAvailable, which derive it from GearCode ranges.
    /// </summary>
    public void SetGearCraftAvailable(int gearID)
    {
        if (!AF.User.Exist("CraftAvailable", "available", gearID))
        {
            AF.User.InsertInto("CraftAvailable", new string[] { gearID.ToString(), "0" });
            if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[AF.Sys.ReadInt("gear", "craftItem", gearID)], AF.Sys.ReadInt("gear", "type", gearID)))
            {
                AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[AF.Sys.ReadInt("gear", "craftItem", gearID)], AF.Sys.ReadInt("gear", "type", gearID), 0);
            }
        }
    }
    public string GetString(int ID)
    {
        // Looks up text by ID in the Language table, in the column chosen by the current language
        // setting.
        return AF.Sys.ReadString("Language", AF.Language[AF.LanguageSetting], ID);
    }
    /// <summary>
    /// Adds ValueChange to a stored integer, writing 0 first if the value is missing, and clamps
    /// the result at 0: stored 3 with change -5 gives 0. The result is written in place when the
    /// row ID exists; otherwise a new row of ID and value is inserted.
    /// </summary>
    public void ChangeValue(string TableName,string ColumeName,int ID,int ValueChange)
    {

        if (!AF.User.Exist(TableName, ColumeName, ID))
        {
            AF.User.WriteInt(TableName, ColumeName, ID, 0);
        }
        int n = AF.User.ReadInt(TableName, ColumeName, ID);
        n += ValueChange;
        if (n < 0)
        {
            n = 0;
        }
        if (AF.User.IDExist(TableName, ID))
        {
            AF.User.WriteInt(TableName, ColumeName, ID, n);
        }
        else
        {
            AF.User.InsertInto(TableName, new string[] { ID.ToString(), n.ToString() });
        }
    }
    /// <summary>
    /// Removes one value from a column by shifting every later value down one ID and clearing the
    /// last. It assumes the values sit at IDs 0 to Count-1 with no gaps: with 4 values and DeleteID
    /// 1, IDs 1 and 2 take the values of 2 and 3, then ID 3 is cleared.
    /// </summary>
    public void DeleteAndReorder(string TableName, string ColumeName, int DeleteID)
    {
        int all = AF.User.Count(TableName, ColumeName);

        // An ID past the end is logged and ignored. The last ID is simply cleared, with nothing to
        // shift.
        if (DeleteID > all-1)
        {
            Debug.Log("error:deleteAndReorder,out of range");
            return;
        }
        else if (DeleteID == all-1)
        {
            AF.User.WriteNull(TableName, ColumeName, DeleteID);
            return;
        }
        else
        {
            for (int i = DeleteID; i < all - 1; i++)
            {
                AF.User.WriteInt(TableName, ColumeName, i, AF.User.ReadInt(TableName, ColumeName, i + 1));
            }
            AF.User.WriteNull(TableName, ColumeName, all-1);
        }
        
    }
    public void RenewInfo(string text)
    {
        PutStringintoInfo(text,Color.white);
    }
    public void RenewInfoColor(string text,Color Col)
    {
        PutStringintoInfo(text, Col);
    }

    /// <summary>
    /// Appends until there are 20 entries. After that each entry moves down one slot, which drops
    /// index 0 (the oldest), and the new text goes into slot 19.
    /// </summary>
    private void PutStringintoInfo(string text,Color col)
    {
        if (Infos.Count < 20)
        {
            Infos.Add(text);
            Info_color.Add(col);
        }
        else
        {
            for (int i = 0; i < 19; i++)
            {
                Infos[i] = Infos[i + 1];
                Info_color[i] = Info_color[i+1];
            }
            Infos[19] = text;
            Info_color[19] = col;
        }
    }
    /// <summary>
    /// Inserts the Advanture row and writes 0 to AdvPlayed, m0–m13, e0–e4 and b0–b1.
    /// </summary>
    public void UnlockAdvanture(int AdvID)
    {
        AF.User.InsertID("Advanture", AdvID);

        // IDs that are multiples of 4 also reset one choice value per group of four: AdvID 8
        // writes AdvChoice2.
        if (AdvID % 4 == 0)
        {
            AF.User.WriteInt("user_data", "AdvChoice" + (AdvID / 4).ToString(), 0, 0);
        }

        //set default 
        AF.User.WriteInt("Advanture", "AdvPlayed", AdvID, 0);
        for (int i = 0; i < 14; i++)
        {
            AF.User.WriteInt("Advanture", "m" + i.ToString(), AdvID, 0);
        }
        for(int i = 0; i < 5; i++)
        {
            AF.User.WriteInt("Advanture", "e" + i.ToString(), AdvID, 0);
        }
        for(int i = 0; i < 2; i++)
        {
            AF.User.WriteInt("Advanture", "b" + i.ToString(), AdvID, 0);
        }
    }
    /// <summary>
    /// Finds the first GearCode boundary above GearID and records the craft item under that index.
    /// With boundaries {0, 10, 20}, gear 15 stops at i = 1. A GearID at or past the last boundary
    /// leaves the code table untouched.
    /// </summary>
    public void UnlockCraft(int GearID)
    {

        AF.User.InsertInto("CraftAvailable", new string[] { GearID.ToString(), 0.ToString() });
        int itemID = AF.Sys.ReadInt("gear", "CraftItem", GearID);
        for (int i = 0; i < AF.GearCode.Length - 1; i++)
        {
            if (GearID < AF.GearCode[i + 1])
            {
                if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[itemID], i))
                {
                    AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[itemID], i, 0);
                }
                return;
            }
        }

    }

    /// <summary>
    /// Raises skillLock by one, up to a cap of 5. PutNewStuffIntoGame starts new entries at 2, so
    /// three unlocks reach the cap.
    /// </summary>
    public void UnlockStuffSkill(int stuffID)
    {
        int now = AF.User.ReadInt("stuff", "skillLock", stuffID);
        if (now < 5)
        {
            now += 1;
            AF.User.WriteInt("stuff", "skillLock", stuffID, now);
        }

    }

    /// <summary>
    /// Spawns the saved pet prefab at the origin and keeps it in Pet for Update.
    /// </summary>
    public void CreatePet()
    {
        int petID = AF.User.ReadInt("user_data", "Pet", 0);
        Pet=Instantiate(AF.item.Pets_prefab[petID], new Vector3(), Quaternion.identity);
    }

    /// <summary>
    /// Runs when a mission's reward is taken. It stores 1 for this mission, updates follow-up
    /// missions from the system table, deducts the required cost, grants rewards while building the
    /// summary text, shows the dialog, then advances the tutorial for missions 0, 1, 2 and 10.
    /// Follow-up lists are '@'-separated entries; the first character of each entry is dropped
    /// before the ID is parsed.
    /// </summary>
    public void ReceiveMissionReword(int MissionID)
    {
        //set complete
        AF.User.WriteInt("Mission", "mission", MissionID, 1);

        //next mission lock
        if (AF.Sys.Exist("Mission", "mission", MissionID))
        {
            string missionIDs = AF.Sys.ReadString("Mission", "mission", MissionID);
            string[] missionIDgroup = missionIDs.Split('@');
            foreach (string entry in missionIDgroup)
            {
                int ID = int.Parse(entry.Remove(0, 1));

                // Mission 76 is only added, never reset, and only once missions 75 and 8 both hold
                // 1.
                if (ID == 76)
                {
                    if(AF.User.Exist("Mission", "mission", 75) && AF.User.Exist("Mission", "mission", 8) && AF.User.ReadInt("Mission", "mission", 75) == 1 && AF.User.ReadInt("Mission", "mission",8) == 1 && (!AF.User.Exist("Mission", "mission", ID)))
                    {
                        AF.User.InsertInto("Mission", new string[] { ID.ToString(), 0.ToString() });
                    }
                }
                else
                {
                    // Any other follow-up is inserted or reset to 0, whatever value it held
                    // before.
                    if (!AF.User.Exist("Mission", "mission", ID))
                    {
                        AF.User.InsertInto("Mission", new string[] { ID.ToString(), 0.ToString() });
                    }
                    else
                    {
                        AF.User.WriteInt("Mission", "mission", ID, 0);
                    }
                }
               
            }

        }

        //next mission bond to ongoing
        if (AF.Sys.Exist("Mission", "mission_bond", MissionID))
        {
            // Bonded missions are inserted or overwritten with 1.
            string missionIDs = AF.Sys.ReadString("Mission", "mission_bond", MissionID);
            string[] missionIDgroup = missionIDs.Split('@');
            foreach (string entry in missionIDgroup)
            {
                int ID = int.Parse(entry.Remove(0, 1));
                if (!AF.User.Exist("Mission", "mission", ID))
                {
                    AF.User.InsertInto("Mission", new string[] { ID.ToString(), 1.ToString() });
                }
                else
                {
                    AF.User.WriteInt("Mission", "mission", ID, 1);
                }
            }
            
        }
        //set required
        string required = AF.Sys.ReadString("Mission", "required", MissionID);
        // The first '@' group picks the cost type by its leading letter. Z, S and K take nothing.
        string[] requiredGroup = required.Split('@');
        char[] CT = requiredGroup[0].ToCharArray();//type
        if (CT[0] == 'Z')
        {
            //nothing
        }
        else if (CT[0] == 'S')
        {
            //nothing
        }
        else if (CT[0] == 'C')//coin
        {
            int coin = int.Parse(requiredGroup[0].Remove(0, 1));
            // setmoney clamps at 0, so a coin cost larger than the balance leaves 0 without any
            // report.
            setmoney(getmoney() - coin);
        }
        else if (CT[0] == 'G')//material
        {
            int IDnumber = int.Parse(requiredGroup[0].Remove(0, 1));
            // Material cost: group 0 holds the material ID and group 1 the amount, each after one
            // prefix character. ChangeValue clamps the stock at 0.
            int number = int.Parse(requiredGroup[1].Remove(0, 1));
            ChangeValue("material", "number", IDnumber, -number);
        }
        else if (CT[0] == 'W')//weapon
        {
            // Weapon cost: group 0 is the gear ID and group 1 the count. Any later groups filter
            // matches by magic (M, exact match), ATKmax (A, minimum) or magic_ATK_max (I,
            // minimum).
            int gearID = int.Parse(requiredGroup[0].Remove(0, 1));
            int number = int.Parse(requiredGroup[1].Remove(0, 1));

            int countercounter = number;
            System.Collections.Generic.List<int> rightHumber = new System.Collections.Generic.List<int>();

            // Scans storage rows in order and stops once enough matches are found. If fewer rows
            // match, only those are removed.
            for (int i = 0; i < AF.User.CountID("gear_storage"); i++)
            {
                if (AF.User.ReadInt("gear_storage", "gearID", i) == gearID)
                {
                    // For mission 1, matches are only counted and no row is queued, so nothing is
                    // removed.
                    if(MissionID == 1)
                    {
                        countercounter--;
                    }
                    else if(requiredGroup.Length == 2)
                    {
                        rightHumber.Add(i);
                        countercounter--;
                    }
                    else
                    {
                        bool isRight = true;

                        for (int j = 2; j < requiredGroup.Length; j++)
                        {
                            char[] CP = requiredGroup[j].ToCharArray();//type
                            if (CP[0] == 'M')
                            {
                                int magicid = int.Parse(requiredGroup[j].Remove(0, 1));
                                    
                                if(AF.User.ReadInt("gear_storage","magic", i)!=magicid)
                                {
                                    isRight = false;
                                }
                            }
                            else if (CP[0] == 'A')
                            {
                                int damage = int.Parse(requiredGroup[j].Remove(0, 1));
                                if (AF.User.ReadInt("gear_storage", "ATKmax", i) < damage)
                                {
                                    isRight = false;    
                                }
                            }
                            else if (CP[0] == 'I')
                            {
                                int magicDamage = int.Parse(requiredGroup[j].Remove(0, 1));
                                if(AF.User.ReadInt("gear_storage", "magic_ATK_max", i) < magicDamage)
                                {
                                    isRight = false;
                                }
                            }
                        }
                        if (isRight)
                        {
                            rightHumber.Add(i);
                            countercounter--;
                        }
                         
                    }
                }
                if (countercounter <= 0)
                {
                    break;
                }

            }
            // Deletes from the highest index down. If removal shifts later rows, as
            // DeleteAndReorder does, the indices still waiting in the list keep pointing at the
            // right rows.
            for (int y = rightHumber.Count - 1; y >= 0; y--)
            {
                AF.UI_s.DeleteGearInStorage(rightHumber[y]);
            }


        }
        else if (CT[0] == 'K')//cook
        {

        }

        //get reward
        string reward = AF.Sys.ReadString("Mission", "reward", MissionID);
        // Each '@' group is one reward, keyed by its first letter. Text gains a newline before
        // every entry except the first, and stays null if no entry writes to it.
        string[] rewardGroup = reward.Split('@');
        string Text = null;
        bool newStuff = false;
        for (int i = 0; i < rewardGroup.Length; i++)
        {
            char[] RT = rewardGroup[i].ToCharArray();//要先決定是以什麼樣的形式來給予獎勵

            if (RT[0] == 'C')
            {
                if (Text != null)
                {
                    Text += "\n";
                }
                int coin = int.Parse(rewardGroup[i].Remove(0, 1));
                setmoney(getmoney() + coin);
                Text += coin.ToString() + " G";
            }
            else if (RT[0] == 'G')
            {
                if (Text != null)
                {
                    Text += "\n";
                }
                //G5^22@
                string[] PostList = rewardGroup[i].Split('^');
                // A material reward puts '^' between ID and amount, and the amount has no prefix:
                // "G5^22" gives material 5, amount 22.
                int IDnumber = int.Parse(PostList[0].Remove(0, 1));
                int number = int.Parse(PostList[1]);
                if (!AF.User.IDExist("material", IDnumber))
                {
                    AF.User.InsertInto("material", new string[] { IDnumber.ToString(), "0" });
                }
                ChangeValue("material", "number", IDnumber, number);
                Text += AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], IDnumber) + " x " + number.ToString();
            }
            else if (RT[0] == 'I')
            {
                if (Text != null)
                {
                    Text += "\n";
                }
                // A skill reward carries no ID of its own; the stuff entry comes from the
                // mission's "people" column.
                int stuffID = AF.Sys.ReadInt("Mission", "people", MissionID);
                UnlockStuffSkill(stuffID);
                Text += AF.User.ReadString("stuff", "Name", stuffID) + AF.MC.GetString(186);

            }
            else if (RT[0] == 'R')
            {
                if (Text != null)
                {
                    Text += "\n";
                }
                int gearID = int.Parse(rewardGroup[i].Remove(0, 1));

                NewReceiptAvailable(gearID);
                Text += AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], gearID) + AF.MC.GetString(269);
            }
            else if (RT[0] == 'D')
            {
                if (Text != null)
                {
                    Text += "\n";
                }
                int newDore = int.Parse(rewardGroup[i].Remove(0, 1));

                // Stores the value as the new DecorationLock rather than adding to it.
                AF.User.WriteInt("user_data", "DecorationLock", 0, newDore);
                Text += AF.MC.GetString(285);

            }
            else if (RT[0] == 'S')
            {

                // New stuff gets no line of its own. newStuff adds a single notice at the end,
                // however many S entries there are.
                int stuffID = int.Parse(rewardGroup[i].Remove(0, 1));

                PutNewStuffIntoGame(stuffID);
                newStuff = true;


            }
            else if (RT[0] == 'A')
            {//Advanture
                int advID = int.Parse(rewardGroup[i].Remove(0, 1));

                UnlockAdvanture(advID);
                if (Text != null)
                {
                    Text += "\n";
                }
                // Difficulty is advID mod 4 and picks label string 35 + diff. Values 0 and 1 are
                // tinted green, 2 and 3 red, so advID 6 shows string 37 in red.
                int diff = advID % 4;
                string Diff = null;
                if (diff <= 1)
                {
                    Diff = "<color=#00ff00ff>[" + AF.MC.GetString(35 + diff) + "]</color>";
                }
                else
                {
                    Diff = "<color=#ff0000ff>[" + AF.MC.GetString(35 + diff) + "]</color>";
                }
                Text += AF.MC.GetString(182) + "<color=#00ff00ff>" + AF.Sys.ReadString("Advanture", "name" + AF.Lang[AF.LanguageSetting], advID) + "</color>" + Diff;


            }
        }
        if (newStuff)
        {
            if (Text != null)
            {
                Text += "\n";
            }
            Text += "<color=#ff0000ff>" + AF.MC.GetString(178) + "</color>";
        }
        // Mission 10 replaces the reward summary with fixed strings 270 and 271.
        if (MissionID == 10)
        {
            ShowOverallUI(AF.MC.GetString(270),AF.MC.GetString(271), AF.MC.GetString(74));
        }
        else
        {
            ShowOverallUI(AF.MC.GetString(179), Text, AF.MC.GetString(74));
        }


        // Missions 1 and 2 store the next tutorial step before showing it. Mission 2 stops running
        // coroutines first, so the closing 33–34 sequence does not overlap an earlier one.
        if (MissionID == 0)
        {
            AF.UI_s.tutorial(0);
            SetTutorUI(0);
        }
        else if (MissionID == 1)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 5);
            AF.UI_s.tutorial(0);
            SetTutorUI(12);
        }
        else if (MissionID == 2)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 11);
            AF.UI_s.tutorial(6);
            StopShowingTutor();
            ShowTutorial(33, 34);
        }else if (MissionID == 10)
        {
            // 100 falls into RollEvent's default case, so the tutor stays closed on later starts.
            AF.User.WriteInt("user_data", "tutorial", 0, 100);

        }


    }
    /// <summary>
    /// Creates a stuff row from the system table. It copies the name for the current language and
    /// the six base stats, zeroes each matching _EXP value, sets skillLock to 2, then places the
    /// entry in a shop.
    /// </summary>
    public void PutNewStuffIntoGame(int stuffID)
    {
        string name = AF.Sys.ReadString("stuff", "name" + AF.Lang[AF.LanguageSetting], stuffID);
        AF.User.InsertID("stuff", stuffID);
        AF.User.WriteString("stuff", "Name", stuffID, name);
        AF.User.WriteInt("stuff", "HP", stuffID, AF.Sys.ReadInt("stuff", "HP", stuffID));
        AF.User.WriteInt("stuff", "HP_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "STR", stuffID, AF.Sys.ReadInt("stuff", "STR", stuffID));
        AF.User.WriteInt("stuff", "STR_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "DEX", stuffID, AF.Sys.ReadInt("stuff", "DEX", stuffID));
        AF.User.WriteInt("stuff", "DEX_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "INT", stuffID, AF.Sys.ReadInt("stuff", "INT", stuffID));
        AF.User.WriteInt("stuff", "INT_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "VIT", stuffID, AF.Sys.ReadInt("stuff", "VIT", stuffID));
        AF.User.WriteInt("stuff", "VIT_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "LUK", stuffID, AF.Sys.ReadInt("stuff", "LUK", stuffID));
        AF.User.WriteInt("stuff", "LUK_EXP", stuffID, 0);
        AF.User.WriteInt("stuff", "skillLock", stuffID, 2);
        PutStuffIntoGame(stuffID);
    }
    public void PutStuffIntoGame(int stuffID)
    {
        // Tutorial step 2 advances to 3 when stuff 2 is placed.
        if (stuffID == 2 && AF.User.ReadInt("user_data", "tutorial", 0) == 2)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 3);
            SetTutorUI(5);
            AF.UI_s.tutorial(2);
            AF.UI_s.Stuff_Overview.SetActive(false);
        }
        // Puts the stuff in the first free slot, scanning shops 0–3 and item types 0–4. A slot is
        // free when its item exists and has no _user value. If no slot is free, the stuff is not
        // placed.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (AF.User.Exist("shop_item", AF.ItemName[j], i) && (!AF.User.Exist("shop_item", AF.ItemName[j] + "_user", i)))
                {//開始放新員工
                    AF.User.WriteInt("shop_item", AF.ItemName[j] + "_user", i, stuffID);
                    AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateStuffInShop(i, j);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reverse of PutStuffIntoGame: clears the first slot whose _user holds stuffID and has the
    /// shop generator remove it.
    /// </summary>
    public void RedrawStuffFromWork( int stuffID)
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            { 
                if (AF.User.Exist("shop_item", AF.ItemName[j] + "_user", i) && AF.User.ReadInt("shop_item", AF.ItemName[j] + "_user", i) == stuffID)
                {
                    AF.User.WriteNull("shop_item", AF.ItemName[j] + "_user", i);
                    AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().RedrewStuffFromShop(stuffID,i,j);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Makes a gear's recipe craftable, adding the CraftAvailable and code rows only if they are
    /// missing. codeNumber is the GearCode range that holds gearID (GearCode[i] &lt;= gearID &lt;
    /// GearCode[i+1]); outside every range it stays 0.
    /// </summary>
    public void NewReceiptAvailable(int gearID)
    {
        int itemID = AF.Sys.ReadInt("gear", "CraftItem", gearID);
        if (!AF.User.IDExist("CraftAvailable", gearID))
        {
            AF.User.InsertInto("CraftAvailable", new string[] { gearID.ToString(), 0.ToString() });
        }
        int codeNumber = 0;
        for (int i = 0; i < AF.GearCode.Length - 1; i++)
        {
            if (gearID >= AF.GearCode[i] && gearID < AF.GearCode[i + 1])
            {
                codeNumber = i;
            }
        }
        if (!AF.User.IDExist("CraftGearCodeAvailable", codeNumber))
        {
            AF.User.InsertID("CraftGearCodeAvailable", codeNumber);
        }
        if (!AF.User.Exist("CraftGearCodeAvailable", AF.ItemName[itemID], codeNumber))
        {
            AF.User.WriteInt("CraftGearCodeAvailable", AF.ItemName[itemID], codeNumber, 0);
        }

    }
    /// <summary>
    /// Shows the tutor panel and passes it the step. CloseTutorUI hides the panel.
    /// </summary>
    public void SetTutorUI(int id)
    {
        AF.UI_s.Tutor_UI.SetActive(true);
        Tutor.SetTutor(id);
    }
    /// <summary>
    /// Stops every coroutine on this component, including a running ShowTutorial sequence.
    /// </summary>
    public void StopShowingTutor()
    {
        StopAllCoroutines();
    }
    public void CloseTutorUI()
    {
        AF.UI_s.Tutor_UI.SetActive(false);
    }
    /// <summary>
    /// Checks up to three material slots (material0–material2) that the gear defines. It returns
    /// false at the first slot where stored stock is below the required number.
    /// </summary>
    public bool CheckCraftAvailable(int gearID)
    {
        bool actable = true;
        for (int i = 0; i <= 2; i++)
        {
            if (AF.Sys.Exist("gear", "material" + i.ToString(), gearID))
            {
                int gearNumber = AF.Sys.ReadInt("gear", "materialNumber" + i.ToString(), gearID);
                int UserNumber = AF.User.ReadInt("material", "number", AF.Sys.ReadInt("gear", "material" + i.ToString(), gearID));
                if (gearNumber > UserNumber)
                {
                    actable = false;
                    return false;
                }
            }

        }
        return actable;

    }

    /// <summary>
    /// Plays at the saved sfx volume only while not on the Advanture page; PlayAudioAdvanture
    /// handles the opposite case. PlayerPrefs.GetFloat returns 0 when "sfx" was never saved, so
    /// such sounds play silently.
    /// </summary>
    public void PlayAudio(AudioSource AS )
    {

        if (AF.OnAdvanturePage)
        {
            return;
        }

        AS.volume = PlayerPrefs.GetFloat("sfx");
        AS.Play();
    }
    public void PlayAudioAdvanture(AudioSource AS)
    {

        if (!AF.OnAdvanturePage)
        {
            return;
        }

        AS.volume = PlayerPrefs.GetFloat("sfx");
        AS.Play();
    }

    public void UnlockAchievement(int AchID)
    {
    }

    /// <summary>
    /// Shows the Full marker on every Chest-tagged object once the stored gear count reaches the
    /// storage value in user_data, and hides it otherwise.
    /// </summary>
    public void CheckChestIsFull()
    {
        GameObject[] chests= GameObject.FindGameObjectsWithTag("Chest");
        if (AF.User.CountID("gear_storage") >= AF.User.ReadInt("user_data","storage",0))
        {
            foreach(GameObject chest in chests)
            {
                chest.GetComponent<ChestOnclick>().Full.SetActive(true);
            }
        }
        else
        {
            foreach (GameObject chest in chests)
            {
                chest.GetComponent<ChestOnclick>().Full.SetActive(false);
            }
        }

    }
}
