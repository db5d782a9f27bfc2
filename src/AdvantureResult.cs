/*
 * Shows the result panel after an adventure. Reset reads the character's equipped gear, converts
 * the earned JP into experience for six attributes, and saves the new levels and leftover
 * experience. On a win it also spawns icons for the loot, adds that loot to the material table,
 * and grants money for entries equal to 112. It then advances skill experience. Update animates
 * the bars only after Reset sets increase, and close tears the panel down.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class AdvantureResult : MonoBehaviour {
	public SpriteRenderer StuffPhoto;
	public Text StuffName;
	public List<Text>Attribute;
	public List<Image>AttributeExp;
	public List<Text>AttributeAdd;
	public GameObject itemPrefab;
	private bool increase;
	private int ItemID;
	public List<GameObject>Advantures;
	public List<Image>LevelUps;
	public Text ItemResult;
	private List<GameObject>items;
	private bool TriggerEvent;
	/// <summary>
	/// Target bar fill for each attribute, written by Reset and approached by Update once no
	/// level-ups are left to play.
	/// </summary>
	private List<float>ExpValue=new List<float>{0,0,0,0,0,0};
	/// <summary>
	/// Level-ups still to animate for each attribute, and the "+n" count already shown.
	/// </summary>
	private List<int>Rolls=new List<int>{0,0,0,0,0,0};
	private List<int>Adds=new List<int>{0,0,0,0,0,0};
	private int StuffID;
	void Update () {
		// A bar with pending Rolls fills at 0.8 per second and wraps to zero once per level. Each
		// wrap bumps the shown number and badge. Only then does it ease toward ExpValue at 0.5 per
		// second.
		if(increase){
			for(int i=0;i<6;i++){
				if(Rolls[i]==0){
					if(AttributeExp[i].fillAmount<ExpValue[i]){
						AttributeExp[i].fillAmount+=0.5f*Time.deltaTime;
					}else if(AttributeExp[i].fillAmount>ExpValue[i]){
						AttributeExp[i].fillAmount=ExpValue[i];
					}
				}else if(Rolls[i]>0){
					AttributeExp[i].fillAmount+=0.8f*Time.deltaTime;
					if(AttributeExp[i].fillAmount>=1){
						AttributeExp[i].fillAmount=0f;
						Rolls[i]--;
						Adds[i]++;
						Attribute[i].color=Color.green;
						// Relies on the text holding the plain integer that Reset wrote.
						Attribute[i].text=(int.Parse(Attribute[i].text)+1).ToString();
						AttributeAdd[i].gameObject.SetActive(true);
						AttributeAdd[i].text="+"+Adds[i];
						AttributeAdd[i].color=Color.green;
						LevelUps[i].gameObject.SetActive(true);
					}
				}
			}
		}
	}
	/// <summary>
	/// Must run before Update animates anything, because increase is set only at its very end.
	/// </summary>
	public void Reset(int stuffID,List<int>Inventory,int JP,int itemID,bool win){
		StuffID=stuffID;
		items=new List<GameObject>();
		foreach (Image levelUp in LevelUps) {
			levelUp.gameObject.SetActive(false);	
		}
		foreach(Text add in AttributeAdd){
			add.gameObject.SetActive(false);	
		}
		increase=false;
		ItemID=itemID;
		StuffPhoto.sprite=AF.item.Character[stuffID];
		StuffName.text=AF.User.ReadString("stuff","Name",stuffID);
		List<int>GearEXP=new List<int>{0,0,0,0,0,0};
		// Fresh lists so that counts from a previous result never carry over.
		Rolls=new List<int>{0,0,0,0,0,0};
		Adds=new List<int>{0,0,0,0,0,0};
		int i;
		int k;
		int Current;
		int EXPLeft;
		for(i=0;i<5;i++){
			// Five gear slots per character, keyed 5*stuffID+slot. Each item's grow value is added
			// to the attribute picked by its grow_type, which must be 0 to 5.
			if(AF.User.IDExist("gear_onuse",5*stuffID+i)){
				int type=AF.User.ReadInt("gear_onuse","gearID",5*(stuffID)+i);
				int growType=AF.Sys.ReadInt("gear","grow_type",type);
				int GEXP=AF.Sys.ReadInt("gear","grow",type);
				GearEXP[growType]+=GEXP;
			}
		}
		for(i=0;i<6;i++){
			Current=AF.User.ReadInt("stuff",AF.Attribute[i],stuffID);
			EXPLeft=AF.User.ReadInt("stuff",AF.Attribute[i]+"_EXP",stuffID);
			// The JP gain, boosted by gear growth, is added to the stored leftover. Example:
			// leftover 30, gain 50, HPEXP(Current) 60 leaves 20 after one level and Rolls 1. If
			// the next level needs 70, the bar target is 20/70, about 0.29.
			int EXPInt=AF.fomula.JP(JP,GearEXP[i])+EXPLeft;
			Rolls[i]=0;
			Attribute[i].color=Color.white;
			Attribute[i].text=Current.ToString();
			if(i==0){
				if(Current>=9999){
					// A capped attribute's bar stays empty, as it ends when the cap is reached.
					AttributeExp[i].fillAmount=ExpValue[i]=0f;
					continue;	
				}
				// The bar starts at the old fraction, so the animation begins where the last
				// result left off.
				AttributeExp[i].fillAmount=EXPLeft/(float)(AF.fomula.HPEXP(Current));
				while(EXPInt>=AF.fomula.HPEXP(Current)){
					EXPInt-=AF.fomula.HPEXP(Current);
					Current++;
					// At the cap the experience is zeroed so no leftover is stored past 9999.
					if(Current>=9999){
						Current=9999;
						EXPInt=0;
					}
					Rolls[i]++;
				}
				AF.User.WriteInt("stuff",AF.Attribute[i],stuffID,Current);
				AF.User.WriteInt("stuff",AF.Attribute[i]+"_EXP",stuffID,EXPInt);
				ExpValue[i]=EXPInt/(float)(AF.fomula.HPEXP(Current));
			}else{
				// Attributes other than the first use Exp and cap at 999 instead of 9999.
				if(Current>=999){
					AttributeExp[i].fillAmount=ExpValue[i]=0f;
					continue;	
				}
				AttributeExp[i].fillAmount=EXPLeft/(float)(AF.fomula.Exp(Current));
				while(EXPInt>=AF.fomula.Exp(Current)){
					EXPInt-=AF.fomula.Exp(Current);
					Current++;
					if(Current>=999){
						Current=999;
						EXPInt=0;
					}
					Rolls[i]++;
				}
				AF.User.WriteInt("stuff",AF.Attribute[i],stuffID,Current);
				AF.User.WriteInt("stuff",AF.Attribute[i]+"_EXP",stuffID,EXPInt);
				ExpValue[i]=EXPInt/(float)(AF.fomula.Exp(Current));
			}
		}
		TriggerEvent=false;
		if(!win){
			ItemResult.text=AF.MC.GetString(187);
		}else{
			ItemResult.text=AF.MC.GetString(73);
			int ColPlace=0;
			int RowPlace=0;
			int Stone=0;
			for(k=0;k<Inventory.Count;k++){
				// Each non-112 entry gets an icon in a grid of 12 per row, 26 units apart. For
				// example, the 13th icon lands at (-145, -76). The entry is also counted into the
				// material table.
				if(Inventory[k]!=112){
					GameObject addit=Instantiate(itemPrefab,Vector3.zero,Quaternion.identity);
					items.Add(addit);
					addit.GetComponent<ItemResultShowName>().itemID=Inventory[k];
					addit.transform.SetParent(this.gameObject.transform);
					addit.transform.position=new Vector3(-145+26*ColPlace,-50-26*RowPlace);
					addit.transform.FindChild("Image").GetComponent<Image>().sprite=AF.item.GearList[Inventory[k]];
					if(!AF.User.IDExist("material",Inventory[k])){
						AF.User.InsertInto("material",new string[]{Inventory[k].ToString(),1.ToString()});
					}else{
						AF.MC.ChangeValue("material","number",Inventory[k],1);
					}
					ColPlace++;
					if(ColPlace>11){
						ColPlace=0;
						RowPlace++;
					}
				}else{
					// With tutorial at 99, a 112 entry only arms the event that close fires.
					// Otherwise each one is worth 100000 money.
					if(AF.User.ReadInt("user_data","tutorial",0)==99){
						TriggerEvent=true;
					}else{
						Stone++;
					}
				}
			}
			if(Stone>0){
				int money=100000*Stone;
				AF.MC.setmoney(AF.MC.getmoney()+money);
				AF.MC.ShowOverallUI(AF.MC.GetString(97),AF.MC.GetString(98)+money.ToString()+"G",AF.MC.GetString(74));
			}
		}
		List<int>stuffSkills=AF.StuffDB.StuffSkills(stuffID);
		string levelUpMsg=null;

		foreach(int skill in stuffSkills){
			// A stored value of 999 marks a finished skill. Such skills are skipped, and any skill
			// that reaches its exp is set to 999.
			if(AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),skill)!=999&&skill!=999){
				int exp=AF.User.ReadInt("stuff_skill","stuff"+stuffID.ToString(),skill);
				int maxExp=AF.Sys.ReadInt("Skill","exp",skill);
				exp+=JP;

				if(exp>=maxExp){
					// Several finished skills are joined into one popup, one per line.
					if(levelUpMsg!=null){
						levelUpMsg+="\n";
					}
					
					levelUpMsg+=AF.User.ReadString("stuff","Name",stuffID);
					levelUpMsg+=AF.MC.GetString(76);
					levelUpMsg+=AF.Sys.ReadString("Skill","name"+AF.Lang[AF.LanguageSetting],skill)+"!";
					AF.User.WriteInt("stuff_skill","stuff"+stuffID.ToString(),skill,999);
				}else{
					AF.User.WriteInt("stuff_skill","stuff"+stuffID.ToString(),skill,exp);
				}
			}
		}

		if(levelUpMsg!=null)AF.MC.ShowOverallUI(AF.MC.GetString(77),levelUpMsg,AF.MC.GetString(18));
		increase=true;
	}
	public void close(){
		// Collects all objects tagged "hay" before the spawned icons are destroyed.
		GameObject[]its=GameObject.FindGameObjectsWithTag("hay");
		foreach(GameObject i in items){
			Destroy(i);
		}
		foreach (GameObject i in its) {
			// Only the object whose ItemID matches this result's lane is stopped and closed.
			if(i.GetComponent<CraftControl>().ItemID==ItemID){
				i.GetComponent<AdvantureControl>().close();
				i.GetComponent<CraftControl>().SetWorkingAnimate(false);
				i.GetComponent<CraftControl>().crafting=false;
			}
		}
		Advantures[ItemID].SetActive(false);
		if(TriggerEvent){
			AF.UI_s.GotoShop();
			AF.EC.Act(10);
		}

		AF.MC.RenewInfo(AF.User.ReadString("stuff","Name",StuffID)+AF.MC.GetString(274));
		this.gameObject.SetActive(false);
		// Clearing Showing lets UI_advanture open the next waiting result.
		AF.UI_s.Adv_UI.GetComponent<UI_advanture>().Showing=false;
	}
}
