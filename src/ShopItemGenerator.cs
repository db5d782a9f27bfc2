/*
 * Rebuilds the shop scene from the TablenameUser table. Reset clears previous objects and every
 * Player-tagged character, lists seven item groups whose index is the ItemCode used with
 * AF.ItemName, places each group's objects and then spawns the boss. CreateItem(code, id, upgrade)
 * places or replaces one object, links the shop button at index code*4+id and seats the character
 * stored for that slot. CreateStuffInShop and RedrewStuffFromShop later add or remove a character
 * on an object found by tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopItemGenerator : MonoBehaviour {
    public string TablenameUser;
    public string TablenameSys;
    public List<GameObject> furnace;
    public List<GameObject> forge;
    public List<GameObject> magic;
    public List<GameObject> handwork;
    public List<GameObject> horse;
    public List<GameObject> chest;
    public List<GameObject> others;

    public List<Vector3> furnace_position;
    public List<Vector3> forge_position;
    public List<Vector3> handwork_position;
    public List<Vector3> magic_position;
    public List<Vector3> horse_position;
    public List<Vector3> chest_position;
    public List<Vector3> Others_position;
    private List< List<Vector3>> AllPositions;
    private List< List<GameObject>> AllItems;
    private List<List<GameObject>> ExistItems;
    // Use this for initialization
    public void Reset () {
        if (ExistItems != null)
        {
            foreach (List<GameObject> Items in ExistItems)
            {
                if (Items != null)
                {
                    foreach (GameObject GO in Items)
                    {
                        Destroy(GO);
                    }
                }
            }

        }

        // Characters are removed before rebuilding because CreateItem spawns a fresh one for each
        // occupied object.
        GameObject[] Player = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject GO in Player)
        {
            Destroy(GO);
        }
        AllPositions = new List<List<Vector3>>();
        AllItems = new List<List<GameObject>>();
        ExistItems = new List<List<GameObject>>();
        // This add order, not the field order, fixes the ItemCode: 0 furnace, 1 forge, 2 handwork,
        // 3 magic, 4 horse, 5 chest, 6 others. Both lists must stay in step.
        AllPositions.Add(furnace_position);
        AllPositions.Add(forge_position);
        AllPositions.Add(handwork_position);
        AllPositions.Add(magic_position);
        AllPositions.Add(horse_position);
        AllPositions.Add(chest_position);
        AllPositions.Add(Others_position);
        AllItems.Add(furnace);
        AllItems.Add(forge);
        AllItems.Add(handwork);
        AllItems.Add(magic);
        AllItems.Add(horse);
        AllItems.Add(chest);
        AllItems.Add(others);

        for (int i = 0; i < AllItems.Count; i++)
        {
            ExistItems.Add(new List<GameObject>());
            CreateItem(i);
        }
        createBoss();
        AF.MC.CheckChestIsFull();
        
    }

    private void CreateItem(int i)
    {
        // The others group is placed without a table check, except that prefab 2 is skipped while
        // tutorial is below 2. Because j advances only for placed prefabs, four prefabs with
        // tutorial 1 put prefabs 0, 1 and 3 at positions 0, 1 and 2.
        if (i == 6)
        {
            int j = 0;
            for (int count = 0; count < AllItems[i].Count; count++)
            {
                if (count == 2)
                {
                    if (AF.User.ReadInt("user_data", "tutorial", 0) < 2)
                    {
                        continue;
                    }
                }
                GameObject GO = Instantiate(AllItems[i][count], AllPositions[i][j], Quaternion.identity);
                GO.transform.parent = this.gameObject.transform;
                ExistItems[i].Add(GO);
                j++;
            }
        }
        else
        {

            // Other groups have up to four slots, IDs 0 to 3, created in order until the first ID
            // with no row, so a gap stops every later slot from being built.
            for (int j = 0; j <= 3; j++)
            {
                if (!AF.User.Exist(TablenameUser, AF.ItemName[i], j))
                {
                    break;
                }
                CreateItem(i, j, false);


            }
        }

    }

    public void CreateItem(int ItemCode,int itemID,bool Upgrade)
    {
        // The value stored for this slot picks the prefab within the group.
        GameObject GO = Instantiate(AllItems[ItemCode][AF.User.ReadInt(TablenameUser, AF.ItemName[ItemCode], itemID)], AllPositions[ItemCode][itemID], Quaternion.identity);
        
        // Replacing a slot destroys the old object. For a new slot the index is past the end, so
        // the lookup throws and the catch appends instead; the object lands at itemID only if
        // slots are created in ID order.
        try
        {
            Destroy(ExistItems[ItemCode][itemID]);
           ExistItems[ItemCode][itemID] = GO;
        }
        catch
        {
            ExistItems[ItemCode].Add(GO);
        }
        //button
        try
        {
            // Objects without a CraftControl make this line throw, and the catch then links the
            // button to the ChestOnclick. Buttons are indexed code*4+id, so code 5, the chest,
            // uses buttons 20 to 23.
            GO.GetComponent<CraftControl>().ItemID = itemID;
            AF.UI_s.ShopItemButtons[ItemCode * 4 + itemID].GetComponent<ShopItemButton>().CC = GO.GetComponent<CraftControl>();
        }
        catch
        {
            AF.UI_s.ShopItemButtons[ItemCode * 4 + itemID].GetComponent<ShopItemButton>().CoC = GO.GetComponent<ChestOnclick>();
        }
        AF.UI_s.ShopItemButtons[ItemCode * 4 + itemID].transform.position = AllPositions[ItemCode][itemID];
        GO.transform.parent = this.gameObject.transform;
        if (ItemCode == 5)
        {
            AF.MC.CheckChestIsFull();
        }
        if (ItemCode <= 4)
        {
            // On upgrade, the existing character with the stored StuffID is moved onto the new
            // object. Otherwise, as after Reset, a new character is spawned from Char_prefab at
            // the object's position.
            if (Upgrade)
            {
                if (AF.User.Exist(TablenameUser, AF.ItemName[ItemCode] + "_user", itemID))
                {
                    GameObject[] Player = GameObject.FindGameObjectsWithTag("Player");
                    int useID = AF.User.ReadInt(TablenameUser, AF.ItemName[ItemCode] + "_user", itemID);
                    foreach (GameObject GO1 in Player)
                    {
                        if (GO1.GetComponent<StuffDrag>().StuffID == useID)
                        {

                            GO1.GetComponent<StuffDrag>().Onuse = GO;
                            GO1.GetComponent<StuffDrag>().LocateStuff(GO);

                        }
                    }
                }
            }
            else
            {
                if (!AF.User.Exist(TablenameUser, AF.ItemName[ItemCode] + "_user", itemID))
                {
                    return;
                }
                int num = AF.User.ReadInt(TablenameUser, AF.ItemName[ItemCode] + "_user", itemID);
                GameObject USE = Instantiate(AF.item.Char_prefab[num], GO.transform.position, Quaternion.identity);
                USE.GetComponent<StuffDrag>().StuffID = num;
                USE.GetComponent<StuffDrag>().Onuse = GO;
                USE.GetComponent<StuffDrag>().LocateStuff(GO);
            }
        }
    
    }

    private void createBoss()
    {
        if (AF.MC.Boss != null)
        {
            Destroy(AF.MC.Boss);
        }

        int CharId = AF.User.ReadInt("user_data", "BOSS", 0);
        // The boss is placed 18 units below the first others position, and the idle animation is
        // started on it.
        AF.MC.Boss = Instantiate(AF.item.Char_prefab[CharId], Others_position[0] + new Vector3(0, -18f, 0), Quaternion.identity);
        AF.MC.Boss.GetComponent<CharacterAnimator>().Animate_start(1.0f, "idle");
    }

    public void CreateStuffInShop(int itemID,int ItemCode)
    {
        // If no matching object is found, the new empty object's position is used; the empty
        // object is destroyed at the end.
        GameObject Empty = new GameObject();
        GameObject GO = Empty;
        // Horse items (code 4) are found by the hay tag and matched on ItemID alone; the others
        // are found by the CraftItem tag and matched on both ItemID and ItemCode. If several
        // match, the last one found wins.
        if (ItemCode == 4)
        {
            GameObject[] Hay = GameObject.FindGameObjectsWithTag("hay");
            foreach (GameObject go in Hay)
            {
                if(go.GetComponent<CraftControl>().ItemID==itemID)
                {
                    GO = go;
                }
            }
        }
        else
        {
            GameObject[] CraftItem = GameObject.FindGameObjectsWithTag("CraftItem");
            foreach (GameObject go in CraftItem)
            {
                if (go.GetComponent<CraftControl>().ItemID == itemID&&go.GetComponent<CraftControl>().ItemCode==ItemCode)
                {
                    GO = go;
                }
            }
        }
        // The character prefab index comes from the slot's _user column, the same column that
        // CreateItem reads.
        int num = AF.User.ReadInt(TablenameUser, AF.ItemName[ItemCode] + "_user", itemID);
        GameObject USE = Instantiate(AF.item.Char_prefab[num], GO.transform.position, Quaternion.identity);
        USE.GetComponent<StuffDrag>().StuffID = num;
        USE.GetComponent<StuffDrag>().Onuse = GO;
        USE.GetComponent<StuffDrag>().LocateStuff(GO);
        Destroy(Empty);
    }

    public void RedrewStuffFromShop(int stuffID,int itemID,int Itemcode)
    {
        // Removes the character held in CraftControl.stuff on each matching object; CraftItem
        // objects also get StopWorking first, but hay objects do not.
        if(Itemcode==4)
        {
            GameObject[] Hay = GameObject.FindGameObjectsWithTag("hay");
            foreach (GameObject go in Hay)
            {
                if (go.GetComponent<CraftControl>().ItemID==itemID)
                {
                    Destroy(go.GetComponent<CraftControl>().stuff);//別用this
                }
            }
        }
        else
        {
            GameObject[] CraftItem = GameObject.FindGameObjectsWithTag("CraftItem");
            foreach (GameObject go in CraftItem)
            {
                if (go.GetComponent<CraftControl>().ItemID==itemID&&go.GetComponent<CraftControl>().ItemCode==Itemcode)
                {
                    go.GetComponent<CraftControl>().StopWorking();
                    Destroy(go.GetComponent<CraftControl>().stuff);//別用this
                }
            }
        }
    }
}
