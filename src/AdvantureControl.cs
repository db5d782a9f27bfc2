using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// On each horse station: runs the adventure of AdvID with the station's worker. The encounters
/// are the Sys row's enemies e0..e4, then boss0 and boss1; before each one the worker may find
/// one of the row's materials m0..m13. Lane UI_advanture.*[ItemID] shows the progress.
/// </summary>
public class AdvantureControl : MonoBehaviour {
	public int AdvID;
	public int stuffID;
	public List<int> Inventory = new List<int>();
	public int JP;
	public bool pullout;
	public List<GameObject> Prefabs = new List<GameObject>();
	/// <summary>
	/// What a find shows in the lane: chests (Chest_Adv) and mines or trees (MineAndTree).
	/// </summary>
	public List<GameObject> FoundPrefabs;
	// With equal DEX and no LUK, one blow in ten misses.
	private const int MissRate=5;
	private CraftControl CC;
	private UI_advanture UI;
	private StuffClass Worker;
	private int WorkerHP;
	private int EnemyHP;
	private List<string> Log=new List<string>();

	void Start(){
		CC=GetComponent<CraftControl>();
		UI=AF.UI_s.Adv_UI.GetComponent<UI_advanture>();
		UI.ACs[CC.ItemID]=this;
	}

	public void Reset(){
		CC=GetComponent<CraftControl>();
		UI=AF.UI_s.Adv_UI.GetComponent<UI_advanture>();
		stuffID=CC.StuffID;
		Inventory=new List<int>();
		JP=0;
		pullout=false;
		Log.Clear();
		// The lane's adventure view; the result window hides it again.
		UI.Advanture[CC.ItemID].SetActive(true);
		UI.Mission_text[CC.ItemID].text=AF.Sys.ReadString("Advanture","name"+AF.Lang[AF.LanguageSetting],AdvID);
		AF.User.WriteInt("Advanture","AdvPlayed",AdvID,1);
		StopAllCoroutines();
		StartCoroutine(Adventure());
	}

	private IEnumerator Adventure(){
		Worker=new StuffClass();
		AF.StuffDB.PutDBinStuff(ref Worker,stuffID);
		// A ring may raise HP (attribute 0) above the stored value.
		Worker.HP=Worker.Attribute[0];
		WorkerHP=Worker.HP;
		SetBar(UI.HPbar0[CC.ItemID],1);
		int materials=0;
		while(materials<14&&AF.Sys.Exist("Advanture","m"+materials,AdvID)){
			materials++;
		}
		// A pull-out ends the adventure before the next encounter.
		for(int n=0;n<7&&!pullout;n++){
			// Before each encounter one of the row's materials is found, one chance in two.
			if(materials>0&&Random.Range(0,2)==0){
				yield return StartCoroutine(Find(Random.Range(0,materials)));
			}
			yield return StartCoroutine(Fight(n,AF.Sys.ReadInt("Advanture",n<5?"e"+n:"boss"+(n-5),AdvID)));
			if(Worker.HP<=0){
				break;
			}
			CC.craft_rate=(n+1)/7f;
		}
		bool won=Worker.HP>0;
		UI.win[CC.ItemID]=won;
		if(!won){
			// A lost fight gives no items.
			Inventory.Clear();
		}
		CC.craft_rate=1;
		string end=won?AF.MC.GetString(306):AF.User.ReadString("stuff","Name",stuffID)+AF.MC.GetString(305);
		Write(end);
		AF.MC.RenewInfo(end);
		if(AF.User.ReadInt("user_data","tutorial",0)==9){
			AF.User.WriteInt("user_data","tutorial",0,10);
			AF.UI_s.tutorial(3);
			// The board's pages (ShowTutorial 25..31) may still be running.
			AF.MC.StopShowingTutor();
			AF.MC.SetTutorUI(32);
		}
		// The result opens once the player pulls the worker out (UI_advanture.CallAdvantureResult).
		while(!pullout){
			yield return null;
		}
		UI.actAvailable[CC.ItemID]=true;
	}

	private IEnumerator Find(int m){
		int item=AF.Sys.ReadInt("Advanture","m"+m,AdvID);
		GameObject kind=FoundPrefabs[Random.Range(0,FoundPrefabs.Count)];
		// A chest opens with one act; a mine or tree takes one blow per sprite after its first.
		int blows=1;
		if(kind.GetComponent<MineAndTree>()!=null){
			blows=kind.GetComponent<MineAndTree>().Sprites.Count-1;
		}
		GameObject found=null;
		if(AF.OnAdvanturePage){
			Transform locator=UI.ItemLocator[CC.ItemID].transform;
			found=Instantiate(kind,locator.position,Quaternion.identity);
			found.transform.SetParent(locator);
			Prefabs.Add(found);
		}
		for(int i=0;i<blows;i++){
			// GotoShop destroys the lane's objects.
			if(found!=null){
				if(found.GetComponent<Chest_Adv>()!=null){
					found.GetComponent<Chest_Adv>().act();
				}else{
					found.GetComponent<MineAndTree>().act();
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
		Inventory.Add(item);
		AF.User.WriteInt("Advanture","m"+m,AdvID,1);
		Write(Worker.Name+AF.MC.GetString(304)+AF.Sys.ReadString("gear","name"+AF.Lang[AF.LanguageSetting],item));
		yield return new WaitForSeconds(1f);
		if(found!=null){
			Prefabs.Remove(found);
			Destroy(found);
		}
	}

	private IEnumerator Fight(int n,int id){
		StuffClass enemy=new StuffClass();
		AF.StuffDB.PutDBinEnemy(ref enemy,id);
		EnemyHP=enemy.HP;
		bool workerFirst=AF.fomula.AttackFirst(Worker,enemy);
		ShowBars(enemy);
		// One exchange of blows a second; a fallen side does not strike back.
		while(Worker.HP>0&&enemy.HP>0){
			yield return new WaitForSeconds(1f);
			if(workerFirst){
				Exchange(Worker,enemy);
			}else{
				Exchange(enemy,Worker);
			}
			ShowBars(enemy);
		}
		if(enemy.HP<=0){
			Beaten(n,id,enemy);
		}
	}

	private void Exchange(StuffClass first,StuffClass second){
		Hit(first,second);
		if(second.HP>0){
			Hit(second,first);
		}
	}

	private void Hit(StuffClass attacker,StuffClass defender){
		int damage=0;
		// The defender dodges: its DEX and LUK against the attacker's DEX.
		if(!AF.fomula.MissCalculate(defender,attacker,MissRate)){
			bool critical=AF.fomula.CriticalCauculate(attacker);
			damage=AF.fomula.DamageCalculate(attacker,defender,critical,true);
			// Only a weapon in the second hand sets ATKmax1; a shield there adds to DEF.
			if(attacker.ATKmax1>0){
				damage+=AF.fomula.DamageCalculate(attacker,defender,critical,false);
			}
		}
		defender.HP=Mathf.Max(defender.HP-damage,0);
		Write(attacker.Name+AF.MC.GetString(301)+defender.Name+": "+damage+AF.MC.GetString(302));
	}

	/// <summary>
	/// Counts a beaten enemy (n: 0..4 enemy, 5..6 boss) in the bestiary, the worker's record and
	/// the adventure's seen flags, and takes its drops and experience.
	/// </summary>
	private void Beaten(int n,int id,StuffClass enemy){
		Write(enemy.Name+AF.MC.GetString(303));
		if(!AF.User.IDExist("EnemyAvailable",id)){
			AF.User.InsertInto("EnemyAvailable",new string[]{id.ToString(),"0","0","0","0"});
		}
		AF.MC.ChangeValue("EnemyAvailable","available",id,1);
		if(!AF.User.IDExist("stuff_enemy",id)){
			AF.User.InsertID("stuff_enemy",id);
		}
		AF.MC.ChangeValue("stuff_enemy","stuff"+stuffID,id,1);
		AF.User.WriteInt("Advanture",n<5?"e"+n:"b"+(n-5),AdvID,1);
		for(int k=0;k<3;k++){
			// Each drop comes with one chance in two; a boss leaves all of its drops.
			if(AF.Sys.Exist("enemy","item"+k,id)&&(n>=5||Random.Range(0,2)==0)){
				Inventory.Add(AF.Sys.ReadInt("enemy","item"+k,id));
				AF.MC.ChangeValue("EnemyAvailable","item"+k,id,1);
			}
		}
		JP+=AF.Sys.ReadInt("enemy","exp",id);
	}

	// The lane keeps the last three lines.
	private void Write(string line){
		Log.Add(line);
		if(Log.Count>3){
			Log.RemoveAt(0);
		}
		UI.Info[CC.ItemID].text=string.Join("\n",Log.ToArray());
	}

	private void ShowBars(StuffClass enemy){
		SetBar(UI.HPbar0[CC.ItemID],Worker.HP/(float)WorkerHP);
		SetBar(UI.HPbar1[CC.ItemID],enemy.HP/(float)EnemyHP);
	}

	private void SetBar(GameObject bar,float rate){
		bar.GetComponent<Image>().fillAmount=rate;
	}

	public void close(){
		StopAllCoroutines();
		UI.Info[CC.ItemID].text="";
		UI.Mission_text[CC.ItemID].text="";
		SetBar(UI.HPbar0[CC.ItemID],0);
		SetBar(UI.HPbar1[CC.ItemID],0);
		foreach(GameObject g in Prefabs){
			Destroy(g);
		}
		Prefabs=new List<GameObject>();
		Inventory=new List<int>();
		JP=0;
		pullout=false;
		CC.craft_rate=0;
	}
}
