/*
 * Builds combat-ready StuffClass records: PutDBinStuff fills a party member from the "stuff"
 * entries under AF.User and from five gear slots keyed StuffID*5 to StuffID*5+4, while
 * PutDBinEnemy fills an enemy from the "enemy" entries under AF.Sys. For party members the order
 * of calls matters: CalculateATKDEF sets base attack, defense and magic from slots 0 to 3,
 * GetRingAttribute adds the slot-4 ring bonus, GetSkillAttribute scales the results by passive
 * skill IDs, and CheckShield flags shields in slots 0 and 1. Each step edits the passed record in
 * place, so later steps work on earlier results. PutSCinSC and StuffSkills are helpers for copying
 * a record and building a five-entry skill list.
 */
using UnityEngine;
using System.Collections.Generic;

public class StuffDBmanager : MonoBehaviour {
	/// <summary>
	/// Fills a party record for stuffID in place. Statu, skill269 and steal are cleared so no
	/// effect carries over from an earlier battle. AttackRate and SkillRate are not reset here, so
	/// GetSkillAttribute adds onto whatever they hold, which on a new object are the field
	/// defaults.
	/// </summary>
	public void PutDBinStuff(ref StuffClass Stuff,int stuffID){
		Stuff.StuffID=stuffID;		
		// The name is wrapped in a rich-text colour tag, and PutDBinEnemy uses a different tag, so
		// party members and enemies are shown in different colours.
		Stuff.Name="<color=#00ff00ff>"+AF.User.ReadString("stuff","Name",stuffID)+"</color>";
		Stuff.HP=AF.User.ReadInt("stuff","HP",stuffID);
		for(int i=0;i<=5;i++)
		{
			// Attribute_o keeps the value as read, before GetRingAttribute and GetSkillAttribute
			// raise Attribute, so the base state can be restored from it.
			Stuff.Attribute[i]=AF.User.ReadInt("stuff",AF.Attribute[i],stuffID);
			Stuff.Attribute_o[i]=Stuff.Attribute[i];
		}
		Stuff.skills=StuffSkills(stuffID);
		// Must run before the ring and skill steps, because both add to or multiply the ATK, DEF
		// and MDEF values set here, and GetRingAttribute indexes into the MDEF lists this call
		// rebuilds.
		CalculateATKDEF(ref Stuff);
		
		GetRingAttribute(ref Stuff);
		GetSkillAttribute(ref Stuff);
		
		for(int i=0;i<Stuff.Statu.Length;i++)
		{
			Stuff.Statu[i]=0;
		}
		Stuff.skill269=false;
		Stuff.Stuff=true;
		// Runs last, so the shield flags and the magic codes it copies from slots 0 and 1 replace
		// any set by earlier steps.
		CheckShield(ref Stuff);
		Stuff.steal=false;
	}

	/// <summary>
	/// Fills an enemy record. ATK, DEF and MATK each come from one stored value, so min and max are
	/// equal: ATK 40 gives ATKmin0 = ATKmax0 = 40. Only main-hand fields are filled, and the
	/// off-hand fields keep what the object already held.
	/// </summary>
	public void PutDBinEnemy(ref StuffClass Enemy,int EnemyID){
		Enemy.StuffID=EnemyID;
		// The name column is chosen by appending AF.Lang[AF.LanguageSetting] to "name".
		Enemy.Name="<color=#ff0000ff>"+AF.Sys.ReadString("enemy","name"+AF.Lang[AF.LanguageSetting],EnemyID)+"</color>";
		Enemy.HP=AF.Sys.ReadInt("enemy","HP",EnemyID);
		for(int i=0;i<=5;i++)
		{
			Enemy.Attribute[i]=AF.Sys.ReadInt("enemy",AF.Attribute[i],EnemyID);
			Enemy.Attribute_o[i]=Enemy.Attribute[i];
		}
		Enemy.ATKmin0=AF.Sys.ReadInt("enemy","ATK",EnemyID);
		Enemy.ATKmax0=AF.Sys.ReadInt("enemy","ATK",EnemyID);
		Enemy.DEFmin=AF.Sys.ReadInt("enemy","DEF",EnemyID);
		Enemy.DEFmax=AF.Sys.ReadInt("enemy","DEF",EnemyID);
		Enemy.magic0=AF.Sys.ReadInt("enemy","magic",EnemyID);
		Enemy.MATKmin0=AF.Sys.ReadInt("enemy","MATK",EnemyID);
		Enemy.MATKmax0=AF.Sys.ReadInt("enemy","MATK",EnemyID);
		Enemy.MDEFmin=new List<int>();
		Enemy.MDEFmax=new List<int>();
		// Only the element matching magic0 gets the MDEF value, with codes 1 to 6 mapping to
		// indices 0 to 5. For example, magic0 = 3 puts it at index 2 and leaves zeros elsewhere,
		// while magic0 = 0 leaves all six at zero.
		for(int i=0;i<6;i++)
		{
			if(i==Enemy.magic0-1)
			{
				Enemy.MDEFmin.Add(AF.Sys.ReadInt("enemy","MDEF",EnemyID));
				Enemy.MDEFmax.Add(AF.Sys.ReadInt("enemy","MDEF",EnemyID));
			}
			else
			{
				Enemy.MDEFmin.Add(0);
				Enemy.MDEFmax.Add(0);
			}
		}
		Enemy.skills=new List<int>();
		// Keeps five entries, using 999 for an empty slot, the same layout StuffSkills builds for
		// party members.
		for(int i=0;i<5;i++)
		{
			if(AF.Sys.Exist("enemy","skill"+i.ToString(),EnemyID))
				Enemy.skills.Add(AF.Sys.ReadInt("enemy","skill"+i.ToString(),EnemyID));
			else
				Enemy.skills.Add(999);
		}
		
		// Read before GetSkillAttribute, so skills such as 207 or 209 add onto the enemy's own
		// rate rather than the default.
		Enemy.SkillRate=AF.Sys.ReadInt("enemy","skillrate",EnemyID);
		for(int i=0;i<Enemy.Statu.Length;i++)
		{
			Enemy.Statu[i]=0;
		}
		GetSkillAttribute(ref Enemy);
		Enemy.skill269=false;
		Enemy.Stuff=false;
		Enemy.LeftShield=false;
		Enemy.RightShield=false;
		Enemy.steal=false;
		// These are appended after GetSkillAttribute has run, so they add no passive bonus here.
		// The list then has six entries, or seven for enemy 178.
		if(EnemyID>=78)
		{
			//bomb only for party 7 enemy
			Enemy.skills.Add(205);
			if(EnemyID==178)//skill 242
				Enemy.skills.Add(242);
		}
	}

	/// <summary>
	/// Copies o's values into n field by field. Attribute, Attribute_o, skills, MDEFmin, MDEFmax
	/// and Statu are reference types, so n ends up sharing those arrays and lists with o, and a
	/// change made through either shows in both. skill269, Stuff, LeftShield, RightShield and steal
	/// are not copied.
	/// </summary>
	public void PutSCinSC(ref StuffClass n,StuffClass o){
		n.StuffID=o.StuffID;
		n.Name=o.Name;
		n.HP=o.HP;
		n.Attribute=o.Attribute;
		n.Attribute_o=o.Attribute_o;
		n.skills=o.skills;
		n.ATKmax0=o.ATKmax0;
		n.ATKmax1=o.ATKmax1;
		n.ATKmin0=o.ATKmin0;
		n.ATKmin1=o.ATKmin1;
		n.DEFmin=o.DEFmin;
		n.DEFmax=o.DEFmax;
		n.magic0=o.magic0;
		n.magic1=o.magic1;
		n.MATKmax0=o.MATKmax0;
		n.MATKmax1=o.MATKmax1;
		n.MATKmin0=o.MATKmin0;
		n.MATKmin1=o.MATKmin1;
		n.MDEFmin=o.MDEFmin;
		n.MDEFmax=o.MDEFmax;
		n.AttackRate=o.AttackRate;
		n.SkillRate=o.SkillRate;
		n.Statu=o.Statu;
	}

	/// <summary>
	/// Returns five entries for skill0 to skill4, with 999 for any missing one. For example, only
	/// skill0 = 207 set gives [207, 999, 999, 999, 999].
	/// </summary>
	public List<int> StuffSkills(int stuffID){
		List<int> s=new List<int>();
		for(int i=0;i<5;i++)
		{
			if(AF.User.Exist("stuff","skill"+i.ToString(),stuffID))
				s.Add(AF.User.ReadInt("stuff","skill"+i.ToString(),stuffID));
			else
				s.Add(999);
		}
		return s;
	}

	/// <summary>
	/// Sets attack, defense and elemental defense from slots id*5 to id*5+3. In slots 0 and 1, a
	/// gear ID in [GearCode[3], GearCode[7]) counts as a weapon and sets that hand's ATK and magic.
	/// Any other gear there adds its ATKmin/ATKmax to DEF and its magic values to MDEF. DEFmin and
	/// DEFmax are added to, never reset, so the result sits on top of what the record held on
	/// entry.
	/// </summary>
	public void CalculateATKDEF(ref StuffClass Stuff){
		int id=Stuff.StuffID;
		int ThisGearID=0;
		
		
		// Six zeroed entries, one per element. Each branch below adds at index magic-1, so a magic
		// code outside 1 to 6 throws ArgumentOutOfRangeException.
		Stuff.MDEFmin=new List<int>();
		Stuff.MDEFmax=new List<int>();
		for(int i=0;i<6;i++)
		{
			Stuff.MDEFmin.Add(0);
			Stuff.MDEFmax.Add(0);
		}
		
		{
			
			if(AF.User.IDExist("gear_onuse",id*5))
			{
				ThisGearID=AF.User.ReadInt("gear_onuse","gearID",id*5);
				
				// A weapon replaces the hand's ATK values rather than adding to them, and its
				// magic fields are taken only when the magic code is positive.
				if(ThisGearID>=AF.GearCode[3]&&ThisGearID<AF.GearCode[7])
				{
					Stuff.ATKmin0=AF.User.ReadInt("gear_onuse","ATKmin",id*5);
					Stuff.ATKmax0=AF.User.ReadInt("gear_onuse","ATKmax",id*5);
					{
						if(AF.User.ReadInt("gear_onuse","magic",id*5)>0)
						{
							
							Stuff.magic0=AF.User.ReadInt("gear_onuse","magic",id*5);
							Stuff.MATKmin0=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5);
							Stuff.MATKmax0=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5);
						}
					}
					
				}
				else
				{
					// Non-weapon gear reuses the ATKmin/ATKmax and magic_ATK columns as defense
					// values. For example, magic 2 with magic_ATK_min 8 adds 8 to MDEFmin[1].
					Stuff.DEFmin+=AF.User.ReadInt("gear_onuse","ATKmin",id*5);
					Stuff.DEFmax+=AF.User.ReadInt("gear_onuse","ATKmax",id*5);
					if(AF.User.ReadInt("gear_onuse","magic",id*5)>0)
					{
						int index=AF.User.ReadInt("gear_onuse","magic",id*5);
						
						Stuff.MDEFmin[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5);
						Stuff.MDEFmax[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5);
					}
				}
				
				
			}
				
			// Same rules as slot 0, but filling the off-hand fields ATKmin1, ATKmax1 and magic1.
			if(AF.User.Exist("gear_onuse","gearID",id*5+1))
			{
				ThisGearID=AF.User.ReadInt("gear_onuse","gearID",id*5+1);				
				if(ThisGearID>=AF.GearCode[3]&&ThisGearID<AF.GearCode[7])
				{Stuff.ATKmin1=AF.User.ReadInt("gear_onuse","ATKmin",id*5+1);
					Stuff.ATKmax1=AF.User.ReadInt("gear_onuse","ATKmax",id*5+1);
					if(AF.User.ReadInt("gear_onuse","magic",id*5+1)>0)
					{
						Stuff.magic1=AF.User.ReadInt("gear_onuse","magic",id*5+1);
						Stuff.MATKmin1=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5+1);
						Stuff.MATKmax1=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5+1);
					}
				}
				else
				{
					Stuff.DEFmin+=AF.User.ReadInt("gear_onuse","ATKmin",id*5+1);
					Stuff.DEFmax+=AF.User.ReadInt("gear_onuse","ATKmax",id*5+1);
					if(AF.User.ReadInt("gear_onuse","magic",id*5+1)>0)
					{
						int index=AF.User.ReadInt("gear_onuse","magic",id*5+1);
						
						Stuff.MDEFmin[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5+1);
						Stuff.MDEFmax[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5+1);
					}
				}
				
			}
			// Slots 2 and 3 are not range-checked and, whenever present, count as defensive gear.
			if(AF.User.Exist("gear_onuse","gearID",id*5+2))
			{
				
				Stuff.DEFmin+=AF.User.ReadInt("gear_onuse","ATKmin",id*5+2);
				Stuff.DEFmax+=AF.User.ReadInt("gear_onuse","ATKmax",id*5+2);
				if(AF.User.ReadInt("gear_onuse","magic",id*5+2)>0)
				{
					int index=AF.User.ReadInt("gear_onuse","magic",id*5+2);
					
					Stuff.MDEFmin[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5+2);
					Stuff.MDEFmax[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5+2);
				}
				
			}
			if(AF.User.Exist("gear_onuse","gearID",id*5+3))
			{
				
				Stuff.DEFmin+=AF.User.ReadInt("gear_onuse","ATKmin",id*5+3);
				Stuff.DEFmax+=AF.User.ReadInt("gear_onuse","ATKmax",id*5+3);
				if(AF.User.ReadInt("gear_onuse","magic",id*5+3)>0)
				{
					int index=AF.User.ReadInt("gear_onuse","magic",id*5+3);
					
					Stuff.MDEFmin[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_min",id*5+3);
					Stuff.MDEFmax[index-1]+=AF.User.ReadInt("gear_onuse","magic_ATK_max",id*5+3);
				}
				
			}
		}
	}

	/// <summary>
	/// Applies the ring in slot StuffID*5+4. Its ATKmin column is an index into Attribute (0 to 5;
	/// anything else throws), and its ATKmax column is the amount added there. Its magic column is
	/// an element code, magic_ATK_min picks one of four bonus types, and magic_ATK_max is the
	/// amount. Any other type value does nothing.
	/// </summary>
	public void GetRingAttribute(ref StuffClass Stuff){		
		if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5+4))
		{
			int index=AF.User.ReadInt("gear_onuse","ATKmin",Stuff.StuffID*5+4);
			Stuff.Attribute[index]+=AF.User.ReadInt("gear_onuse","ATKmax",Stuff.StuffID*5+4);
			{
				if(AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+4)>0)
				{
					int magind=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+4);
					int magtype=AF.User.ReadInt("gear_onuse","magic_ATK_min",Stuff.StuffID*5+4);
					int magUP=AF.User.ReadInt("gear_onuse","magic_ATK_max",Stuff.StuffID*5+4);
					switch(magtype)
					{
						// Type 0 adds a flat amount to each hand whose magic code equals the
						// ring's, so both hands gain when they share the element.
						case 0:
						{
							if(Stuff.magic0==magind)
							{
								
								Stuff.MATKmin0+=magUP;
								
								Stuff.MATKmax0+=magUP;
								
							}
							if(Stuff.magic1==magind)
							{
								
								Stuff.MATKmin1+=magUP;
								
								Stuff.MATKmax1+=magUP;
								
							}
						}
						break;
						// Percent scaling, truncated: magUP 20 on MATKmin0 30 gives (int)(30*1.2)
						// = 36. A hand with zero MATK stays at zero.
						case 1://增加魔力倍率
						{
							if(Stuff.magic0==magind)
							{
								Stuff.MATKmin0=(int)(Stuff.MATKmin0*(1+magUP/100f));
								Stuff.MATKmax0=(int)(Stuff.MATKmax0*(1+magUP/100f));
								
							}
							if(Stuff.magic1==magind)
							{
								Stuff.MATKmin1=(int)(Stuff.MATKmin1*(1+magUP/100f));
								Stuff.MATKmax1=(int)(Stuff.MATKmax1*(1+magUP/100f));
								
							}
						}
						break;
						// Types 2 and 3 apply the same flat and percent rules to MDEF at index
						// magind-1, so magind must be 1 to 6.
						case 2:
						{
							Stuff.MDEFmin[magind-1]+=magUP;
							Stuff.MDEFmax[magind-1]+=magUP;
						}
						break;
						case 3://增加魔防倍率
						{
							Stuff.MDEFmin[magind-1]=(int)(Stuff.MDEFmin[magind-1]*(1+magUP/100f));
							Stuff.MDEFmax[magind-1]=(int)(Stuff.MDEFmax[magind-1]*(1+magUP/100f));
						}
						break;
					}
				}
			}		
			
		}
	}

	/// <summary>
	/// Applies passive skill effects by ID, one if block after another in a fixed order, so
	/// multipliers compound on the results of earlier blocks. The ATK multipliers in 211 to 213
	/// round to nearest by adding 0.5 before the cast, while 203, 214 to 216 and 226 truncate.
	/// Rates change from their current values.
	/// </summary>
	public void GetSkillAttribute(ref StuffClass Stuff){
//跟純AP數值（不算倍率）有關的。神勇→fighting→dualwield的傷害計算只有用到ATKmin跟ATKmax不需要特地+
		//一開始：AttackRate=5，SkillRate=1，
		if(Stuff.skills.Contains(203))//rich
		{
			if(AF.User.IDExist("gear_onuse",Stuff.StuffID*5))
			{
				int G=AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5);
				// Qualifies only when the main-hand item is below GearCode[7], its gear "hand"
				// value is 1, and slot StuffID*5+1 is empty. For example, ATK 11 becomes (int)16.5
				// = 16.
				if(G<AF.GearCode[7]&&AF.Sys.ReadInt("gear","hand",G)==1&&!AF.User.IDExist("gear_onuse",Stuff.StuffID*5+1))
				{
					Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.5f);
					Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.5f);
				}
			}
		}
		if(Stuff.skills.Contains(207))//語意清明
		{
			Stuff.SkillRate++;
		}
		if(Stuff.skills.Contains(208))
		{
			Stuff.AttackRate+=2;
		}
		if(Stuff.skills.Contains(209))
		{
			Stuff.SkillRate+=2;
		}
		// Sets the rate to zero even when 208 was applied above, because this block runs after it.
		if(Stuff.skills.Contains(210))//shuashu
		{
			Stuff.AttackRate=0;
		}
		// 211, 212 and 213 compound when held together: ATKmin0 10 becomes 11, then
		// (int)(13.2+0.5) = 13, then (int)(16.9+0.5) = 17. A lone 211 on 15 gives 16.5, which
		// rounds up to 17.
		if(Stuff.skills.Contains(211))//momentum
		{
			Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.1f+0.5f);
			Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.1f+0.5f);
			Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.1f+0.5f);
			Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.1f+0.5f);
		}
		if(Stuff.skills.Contains(212))//sturdy defend
		{
			//+20% AP
			Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.2f+0.5f);
			Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.2f+0.5f);
			Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.2f+0.5f);
			Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.2f+0.5f);
		}
		if(Stuff.skills.Contains(213))//haste
		{
			//+30% AP
			Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.3f+0.5f);
			Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.3f+0.5f);
			Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.3f+0.5f);
			Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.3f+0.5f);
		}
		// The && short-circuits, so the gear "hand" lookup for a slot is made only when that
		// hand's ATKmin is above zero. A value of 2 gives a truncating boost, e.g. 25 times 1.1
		// gives 27. 214, 215 and 216 stack.
		if(Stuff.skills.Contains(214))//strengthen
		{
			//主手武器が大剣だったらAT*1.1
			if(Stuff.ATKmin0>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5))==2)
			{
				Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.1f);
				Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.1f);
			}
			//副手武器が大剣だったらAT*1.1
			if(Stuff.ATKmin1>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+1))==2)
			{
				Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.1f);
				Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.1f);
			}
			
		}
		if(Stuff.skills.Contains(215))
		{
			
			//主手武器が大剣だったらAT*1.2
			if(Stuff.ATKmin0>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5))==2)
			{
				Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.2f);
				Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.2f);
			}
			//副手武器が大剣だったらAT*1.2
			if(Stuff.ATKmin1>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+1))==2)
			{
				Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.2f);
				Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.2f);
			}
			
		}
		if(Stuff.skills.Contains(216))
		{
			
			//主手武器が大剣だったらAT*1.3
			if(Stuff.ATKmin0>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5))==2)
			{
				Stuff.ATKmin0=(int)(Stuff.ATKmin0*1.3f);
				Stuff.ATKmax0=(int)(Stuff.ATKmax0*1.3f);
			}
			//副手武器が大剣だったらAT*1.3
			if(Stuff.ATKmin1>0&&AF.Sys.ReadInt("gear","hand",AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+1))==2)
			{
				Stuff.ATKmin1=(int)(Stuff.ATKmin1*1.3f);
				Stuff.ATKmax1=(int)(Stuff.ATKmax1*1.3f);
			}
			
		}
		// Halves defense and raises Attribute[1] and Attribute[2] by a quarter, truncated: DEF 15
		// becomes 7, and an attribute of 10 becomes 12.
		if(Stuff.skills.Contains(226))
		{
			Stuff.DEFmin=(int)(Stuff.DEFmin*0.5f);
			Stuff.DEFmax=(int)(Stuff.DEFmax*0.5f);
			Stuff.Attribute[2]=(int)(Stuff.Attribute[2]*1.25f);
			Stuff.Attribute[1]=(int)(Stuff.Attribute[1]*1.25f);
		}
		// For gear at or above GearCode[7] in slots 0 and 1, which CalculateATKDEF already added
		// to DEF in full, this adds a further 5 percent of its raw values. 253 and 254 do the same
		// at 10 and 15 percent, each from the raw value, so holding all three with ATKmin 30 adds
		// 1 + 3 + 4 = 8.
		if(Stuff.skills.Contains(252))
		{
			float mul=.05f;
			for(int slot=0;slot<=1;slot++)
				if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5+slot))
				{
					int g=AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+slot);
					if(g>=AF.GearCode[7])
					{
						Stuff.DEFmin+=(int)(AF.User.ReadInt("gear_onuse","ATKmin",Stuff.StuffID*5+slot)*mul);
						Stuff.DEFmax+=(int)(AF.User.ReadInt("gear_onuse","ATKmax",Stuff.StuffID*5+slot)*mul);
						if(AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot)>0)
						{
							int index=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot);							
							Stuff.MDEFmin[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_min",Stuff.StuffID*5+slot)*mul);
							Stuff.MDEFmax[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_max",Stuff.StuffID*5+slot)*mul);
						}
					}
				}
			}
		if(Stuff.skills.Contains(253))
		{
			float mul=.1f;
			for(int slot=0;slot<=1;slot++)
				if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5+slot))
				{
					int g=AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+slot);
					if(g>=AF.GearCode[7])
					{
						Stuff.DEFmin+=(int)(AF.User.ReadInt("gear_onuse","ATKmin",Stuff.StuffID*5+slot)*mul);
						Stuff.DEFmax+=(int)(AF.User.ReadInt("gear_onuse","ATKmax",Stuff.StuffID*5+slot)*mul);
						if(AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot)>0)
						{
							int index=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot);							
							Stuff.MDEFmin[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_min",Stuff.StuffID*5+slot)*mul);
							Stuff.MDEFmax[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_max",Stuff.StuffID*5+slot)*mul);
						}
					}
				}
		}
		if(Stuff.skills.Contains(254))
		{
			float mul=.15f;
			for(int slot=0;slot<=1;slot++)
				if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5+slot))
				{
					int g=AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+slot);
					if(g>=AF.GearCode[7])
					{
						Stuff.DEFmin+=(int)(AF.User.ReadInt("gear_onuse","ATKmin",Stuff.StuffID*5+slot)*mul);
						Stuff.DEFmax+=(int)(AF.User.ReadInt("gear_onuse","ATKmax",Stuff.StuffID*5+slot)*mul);
						if(AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot)>0)
						{
							int index=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+slot);							
							Stuff.MDEFmin[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_min",Stuff.StuffID*5+slot)*mul);
							Stuff.MDEFmax[index-1]+=(int)(AF.User.ReadInt("gear_onuse","magic_ATK_max",Stuff.StuffID*5+slot)*mul);
						}
					}
				}
		}
		// Flat and percent bonuses on each attribute run in ID order, so the percent step scales
		// the flat ones: Attribute[1] at 50 with 330, 331 and 332 goes to 60, then 90, then 99.
		if(Stuff.skills.Contains(330))
		{
			Stuff.Attribute[1]+=10;
		}
		if(Stuff.skills.Contains(331))
		{
			Stuff.Attribute[1]+=30;
		}
		if(Stuff.skills.Contains(332))
		{
			Stuff.Attribute[1]+=(int)(Stuff.Attribute[1]*0.1f);
		}
		if(Stuff.skills.Contains(333))
		{
			Stuff.Attribute[2]+=10;
		}
		if(Stuff.skills.Contains(334))
		{
			Stuff.Attribute[2]+=30;
		}
		if(Stuff.skills.Contains(335))
		{
			Stuff.Attribute[2]+=(int)(Stuff.Attribute[2]*0.1f);
		}
		if(Stuff.skills.Contains(336))
		{
			Stuff.Attribute[3]+=10;
		}
		if(Stuff.skills.Contains(337))
		{
			Stuff.Attribute[3]+=30;
		}
		if(Stuff.skills.Contains(338))
		{
			Stuff.Attribute[3]+=(int)(Stuff.Attribute[3]*0.1f);
		}
		if(Stuff.skills.Contains(339))
		{
			Stuff.Attribute[4]+=10;
		}
		if(Stuff.skills.Contains(340))
		{
			Stuff.Attribute[4]+=30;
		}
		if(Stuff.skills.Contains(341))
		{
			Stuff.Attribute[4]+=(int)(Stuff.Attribute[4]*0.1f);
		}
		if(Stuff.skills.Contains(342))
		{
			Stuff.Attribute[5]+=10;
		}
		if(Stuff.skills.Contains(343))
		{
			Stuff.Attribute[5]+=30;
		}
		if(Stuff.skills.Contains(344))
		{
			Stuff.Attribute[5]+=(int)(Stuff.Attribute[5]*0.1f);
		}
		// This is the last block, so its 30 percent applies on top of every bonus above.
		// Attribute[0] is not touched by any skill here.
		if(Stuff.skills.Contains(345))
		{
			Stuff.Attribute[1]+=(int)(Stuff.Attribute[1]*0.3f);
			Stuff.Attribute[2]+=(int)(Stuff.Attribute[2]*0.3f);
			Stuff.Attribute[3]+=(int)(Stuff.Attribute[3]*0.3f);
			Stuff.Attribute[4]+=(int)(Stuff.Attribute[4]*0.3f);
			Stuff.Attribute[5]+=(int)(Stuff.Attribute[5]*0.3f);
		}
	}

	/// <summary>
	/// Clears both flags, then sets RightShield when slot StuffID*5+1 holds gear at or above
	/// GearCode[7], and LeftShield when slot StuffID*5 does. For each such slot it copies the magic
	/// code into magic1 or magic0, replacing what that field held.
	/// </summary>
	public void CheckShield(ref StuffClass Stuff){
		Stuff.LeftShield=false;Stuff.RightShield=false;
		if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5+1)&&AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5+1)>=AF.GearCode[7])
		{
			Stuff.RightShield=true;
			Stuff.magic1=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5+1);
		}
		if(AF.User.Exist("gear_onuse","gearID",Stuff.StuffID*5)&&AF.User.ReadInt("gear_onuse","gearID",Stuff.StuffID*5)>=AF.GearCode[7])
		{
			Stuff.LeftShield=true;
			Stuff.magic0=AF.User.ReadInt("gear_onuse","magic",Stuff.StuffID*5);
		}
	}
}
