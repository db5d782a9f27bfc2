/*
 * Holds the numeric rules for crafted gear and combat. These cover craft time, stats rolled from
 * stuff attributes and a luck multiplier, title indices, names, prices, material use and costs. On
 * the combat side it computes damage, crits, misses, attack order, experience and growth, and maps
 * a gear ID to its code range. DamageCalculate computes physical damage and adds the result of
 * MagicDamageCalculat. The other methods work independently, and several change the GearClass or
 * StuffClass they are given.
 */
using UnityEngine;
using System.Collections.Generic;

public class fomula : MonoBehaviour {

	public float craftspeed(int StuffPoint ,int WaitingTime){
		// Divides the wait by (StuffPoint / 100 + 1) in float. For example, 600 with 100 points
		// gives 600 / 2 = 300.
		return (float)WaitingTime/((float)StuffPoint/100+1);
	}

	//武器的固定前後綴名稱
	public void GearNameSetter(ref GearClass gear){		
		if(gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10]){
			int min = gear.ATKmin;
			int max = gear.ATKmax;

			//档位範圍為 0~3
			int range = 0;
			if(max < 50){
				range = 0;
			}
			else if(max < 100){
				range = 1;
			}
			else if(max < 200){
				range = 2;
			}
			else{
				range = 3;
			}
			// Gears in the [GearCode[10], GearCode[11]) range take their title from the ATKmax
			// tier plus ATKmin itself. For example, min 2 and max 80 give tier 1, so the index is
			// 30 + 6 + 2 = 38.
			gear.ATKname = 30 + range * 6 + min;

			if(gear.magic != 0){
				min = gear.mATK_min;
				max = gear.mATK_max;
				range = 0;
				if(max < 50){
					range = 0;
				}
				else if(max < 100){
					range = 1;
				}
				else if(max < 200){
					range = 2;
				}
				else if(max < 300){
					range = 3;
				}
				else{
					range = 4;
				}
				// The magic tier runs from 0 to 4. For example, mATK_max 150 with magic 2 gives 2
				// * 6 + 1 = 13.
				gear.MATKname = range * 6 + gear.magic - 1;
			}
			return;
		}
		// Other gears compare ATKmin with the 'atk' entry for gearID. A ratio of 2 or more gives
		// 0–2, 1.5 or more gives 3–5, and anything else gives 6–8, or 9 when ATKmin is below that
		// entry. Within a band, the ATKmax/ATKmin spread chooses the index. For example, with std
		// 10, min 16 and max 22: 1.6 gives the 3–5 band, and 22 / 16 = 1.375 gives 4.
		int stdATK = AF.Sys.ReadInt("gear", "atk", gear.gearID);
		if((float)gear.ATKmin / (float)stdATK >= 2){
			if((float)gear.ATKmax / (float)gear.ATKmin >= 1.5f){
				gear.ATKname = 0;
			}
			else if((float)gear.ATKmax / (float)gear.ATKmin >= 1.25f){
				gear.ATKname = 1;
			}
			else{
				gear.ATKname = 2;
			}
		}
		else if((float)gear.ATKmin / (float)stdATK >= 1.5f){
			if((float)gear.ATKmax / (float)gear.ATKmin >= 1.5f){
				gear.ATKname = 3;
			}
			else if((float)gear.ATKmax / (float)gear.ATKmin >= 1.25f){
				gear.ATKname = 4;
			}
			else{
				gear.ATKname = 5;
			}
		}
		else{
			if(gear.ATKmin < stdATK){
				gear.ATKname = 9;
			}
			else if((float)gear.ATKmax / (float)gear.ATKmin >= 1.5f){
				gear.ATKname = 6;
			}
			else if((float)gear.ATKmax / (float)gear.ATKmin >= 1.25f){
				gear.ATKname = 7;
			}
			else{
				gear.ATKname = 8;
			}
		}

		if(gear.magic == 0) return;

		int stdMATK = AF.Sys.ReadInt("gear", "matk", gear.gearID);
		if(gear.mATK_min < stdMATK){
			// 99 marks magic attack below the standard. GearNameGenerater turns it into entry 10
			// of the ATK title table.
			gear.MATKname = 99;
		}
		else if((float)gear.mATK_min / (float)stdMATK > 2){
			// These thresholds are strict. With std 20 and min 36 the ratio is 1.8, so the index
			// is magic - 1 + 18.
			gear.MATKname = gear.magic - 1 + 24;
		}
		else if((float)gear.mATK_min / (float)stdMATK > 1.75f){
			gear.MATKname = gear.magic - 1 + 18;
		}
		else if((float)gear.mATK_min / (float)stdMATK > 1.5f){
			gear.MATKname = gear.magic - 1 + 12;
		}
		else if((float)gear.mATK_min / (float)stdMATK > 1.25f){
			gear.MATKname = gear.magic - 1 + 6;
		}
		else{
			gear.MATKname = gear.magic - 1;
		}
	}

	//武器的完整名稱
	public string GearNameGenerater(GearClass gear){
		string GearName;
		string MATKname;
	
		// With magic 0, MATKname stays null. Concatenating null yields an empty string, so the
		// name starts with a space.
		if(gear.magic != 0){
			if(gear.MATKname == 99){
				MATKname = AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], 10);
			}
			else{
				MATKname = AF.Sys.ReadString("Nametitle", "MATK" + AF.Lang[AF.LanguageSetting], gear.MATKname);
			}	
		}
		else{
			MATKname = null;
		}
		GearName = MATKname + " "
				 + AF.Sys.ReadString("Nametitle", "ATK" + AF.Lang[AF.LanguageSetting], gear.ATKname) + " "
		         + AF.Sys.ReadString("gear", "name" + AF.Lang[AF.LanguageSetting], gear.gearID);
		
		return GearName;
	}

	//面向LUK幸運機率
	public float LukRateCalculate(int stuffID){
		// Returns a neutral 1 whenever the user's tutorial entry is 4.
		if(AF.User.ReadInt("user_data", "tutorial", 0) == 4){
			return 1;
		}
		float rate = 0;
		int stuffLUK = AF.User.ReadInt("stuff", AF.Attribute[5], stuffID);
		// The int overload returns 0 to 1999, which is then stored as a float.
		float random = Random.Range(0, 2000);
        int skillup = 20;
        int limit = 200;
        int floor = 1800;
        // Boss skill level L multiplies both values by L + 2. For example, level 1 gives skillup
        // 60 and limit 600.
        if (AF.User.Exist("user_data", "BossSkills2", 0))
        {
            int BossSkills = AF.User.ReadInt("user_data", "BossSkills2", 0);
            skillup *= (BossSkills + 2);
            limit *= (BossSkills + 2);
        }
        // The bands are tested in order. With LUK 110 and no boss skill: a roll of 4.3 or less
        // (110 / 25.5) gives 1.7–2.0, 310 or less gives 1.3–1.5, 1820 or more gives 0–0.2, and
        // anything else gives 0.85–1.15.
        if (random <= stuffLUK / (5.5 + skillup))
        {
			rate = Random.Range(1.7f, 2.0f);
		}
		else if(random <= stuffLUK + limit){
			rate = Random.Range(1.3f, 1.5f);
		}
		else if(random >= floor + stuffLUK / 5.5f){
			rate = Random.Range(0, 0.2f);
		}
		else{
			rate = Random.Range(0.85f, 1.15f);
		}
		return rate;
	}

	//武器屬性計算
	public void ATKcalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, out int atkmin, out int atkmax){
		int kind = AF.Sys.ReadInt("gear", "CraftItem", gearID);
		int stuffValue = AF.User.ReadInt("stuff", AF.Attribute[kind], stuffID);
		float rate, Simpleitemrate;
		switch(ItemLevel){
		case 0:
			rate = 0.50f;
			Simpleitemrate = 0.50f;
			break;
		case 1:
			rate = 0.75f;
			Simpleitemrate = 0.75f;
			break;
		case 2:
			rate = 0.75f;
			Simpleitemrate = 1.00f;
			break;
		case 3:
			rate = 1.00f;
			Simpleitemrate = 0.75f;
			break;
		default:
			rate = 0;
			Simpleitemrate = 0;
			break;
		}
		// With base atk 20, stuffValue 40, level 1 and luck 1: min = 20 + (int)(40 * 0.75 / 2) =
		// 35. With LUK 30, max = 35 + (int)(30 * 0.75 / 2) = 46. An unknown level zeroes both
		// rates, so max equals min.
		atkmin = (int)(AF.Sys.ReadInt("gear", "atk", gearID) * LUKrate) + (int)(stuffValue * rate * LUKrate/2);
		atkmax = atkmin + (int)(AF.User.ReadInt("stuff", AF.Attribute[5], stuffID) * Simpleitemrate * LUKrate/2);
		
	}

	//武器魔素屬性計算
	public void MATKcalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, out int Matkmin, out int Matkmax, int MagicLevel){
		int stuffValue = AF.User.ReadInt("stuff", AF.Attribute[3], stuffID);
		float rate;
		float simplerate;
		// Scales the stuff bonus by 1.0 at magic level 1 and 1.4 at level 3.
		float mgclevelrate = MagicLevel * 0.2f + 0.8f;
		switch(ItemLevel){
		case 0:
			rate = 0.50f;
			simplerate = 0.50f;
			break;
		case 1:
			rate = 0.75f;
			simplerate = 0.75f;
			break;
		case 2:
			rate = 0.75f;
			simplerate = 1.00f;
			break;
		case 3:
			rate = 1.00f;
			simplerate = 0.75f;
			break;
		default:
			rate = 0;
			simplerate = 0;
			break;
		}
		Matkmin = (int)(AF.Sys.ReadInt("gear", "matk", gearID) * LUKrate) + (int)(stuffValue * 0.7f * rate * LUKrate * mgclevelrate /2);
		Matkmax = Matkmin + (int)(AF.User.ReadInt("stuff", AF.Attribute[5], stuffID) * 0.7f * simplerate * LUKrate * mgclevelrate /2);
	}

	//戒指第一屬性計算
	public void RingFirstCalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, out int atkmin, out int atkmax){
		int kind = AF.Sys.ReadInt("gear", "CraftItem", gearID);
		int stuffValue = AF.User.ReadInt("stuff", AF.Attribute[kind], stuffID);
		float rate;
		float simplerate;

		switch(ItemLevel)
		{
		case 0:
			rate = 0.05f;
			simplerate = 0.05f;
			break;
		case 1:
			rate = 0.10f;
			simplerate = 0.10f;
			break;
		case 2:
			rate = 0.10f;
			simplerate = 0.20f;
			break;
		case 3:
			rate = 0.20f;
			simplerate = 0.10f;
			break;
		default:
			rate = 0;
			simplerate = 0;
			break;
		}

		// The minimum is a plain 0–5 roll, independent of every input.
		atkmin = Random.Range(0, 6);
		int stdBaseATKValue = AF.Sys.ReadInt("gear", "atk", gearID);
		// Integer division by 5 follows the cast. With stuffValue 100 at level 2: (0.1 + 0.2) / 2
		// = 0.15, so 15, then 3.
		int ATK = (int)(stuffValue*(rate + simplerate)/2 * LUKrate)/5;
		atkmax = stdBaseATKValue + ATK;
	}

	//戒指第二屬性計算
	public void RingSecondCalculate(int gearID, int stuffID, int ItemLevel, float LUKrate, out int atkmin, out int atkmax, int MagicLevel){
		int stuffValue = AF.User.ReadInt("stuff", AF.Attribute[3], stuffID);
		float rate;
		float simplerate;
		switch(ItemLevel){
		case 0:
			rate = 0.05f;
			simplerate = 0.05f;
			break;
		case 1:
			rate = 0.10f;
			simplerate = 0.10f;
			break;
		case 2:
			rate = 0.10f;
			simplerate = 0.20f;
			break;
		case 3:
			rate = 0.20f;
			simplerate = 0.10f;
			break;
		default:
			rate = 0;
			simplerate = 0;
			break;
		}
		
		atkmin = Random.Range(0, 4);
		int stdBaseMATKValue = AF.Sys.ReadInt("gear", "matk", gearID);
		// MagicLevel multiplies the bonus before the single cast. With stuffValue 100, level 2,
		// luck 1 and MagicLevel 2: 100 * 0.15 / 5 * 2 = 6. MagicLevel 0 gives no bonus.
		int MATK = (int)(stuffValue * (rate + simplerate)/2 * LUKrate / 5 * MagicLevel);
		atkmax = stdBaseMATKValue + MATK;
		
	}

	//裝備金額
	public void PriceCalculate(ref GearClass gear){
		if(gear.gearID < AF.GearCode[11] && gear.gearID >= AF.GearCode[10]){
			gear.price = AF.Sys.ReadInt("gear", "price", gear.gearID);
			// Each point of ATKmax above the 'atk' entry adds 4. Points below it subtract 4 each.
			gear.price += (gear.ATKmax - AF.Sys.ReadInt("gear", "atk", gear.gearID)) * 4;
			if(gear.magic != 0){
				gear.price += (gear.mATK_max - AF.Sys.ReadInt("gear", "matk", gear.gearID)) * 4;
			}
			if(gear.price <= 1){
				gear.price = 1;
			}
			// The boss skill multiplier comes after the floor of 1. Levels 1, 2 and 3 give ×1.2,
			// ×1.3 and ×1.5, and any other stored level gives ×1.1.
			if(AF.User.Exist("user_data", "BossSkills3", 0)){
				int LV = AF.User.ReadInt("user_data", "BossSkills3", 0);
				if(LV == 3)gear.price = (int)(gear.price * 1.5f);
				else if(LV == 2)gear.price = (int)(gear.price * 1.3f);
				else if(LV == 1)gear.price = (int)(gear.price * 1.2f);
				else gear.price = (int)(gear.price * 1.1f);
			}
			return;
		}
		gear.price = 0;
		// With price 100, atk entry 20, min 22 and max 30: 100 + 2 * (52 - 40) = 124. The price is
		// floored at 1 both before and after the magic term.
		gear.price += AF.Sys.ReadInt("gear", "price", gear.gearID) + 
			2 * (gear.ATKmax + gear.ATKmin - 2 * AF.Sys.ReadInt("gear", "atk", gear.gearID));
		if(gear.price <= 1){
			gear.price = 1;
		}
		if(gear.magic != 0){
			gear.price += 2 * gear.mATK_max + 2 * gear.mATK_min - 
				4 * AF.Sys.ReadInt("gear", "matk", gear.gearID);	
		}
		if(gear.price <= 1){
			gear.price = 1;
		}
		if(AF.User.Exist("user_data", "BossSkills3", 0)){
			int LV = AF.User.ReadInt("user_data", "BossSkills3", 0);
			if(LV == 3)gear.price = (int)(gear.price * 1.5f);
			else if(LV == 2)gear.price = (int)(gear.price * 1.3f);
			else if(LV == 1)gear.price = (int)(gear.price * 1.2f);
			else gear.price = (int)(gear.price * 1.1f);
		}
	}

	//裝備商店消耗原料
	public int CostCalculate(int stuffID, int gearID){
		int cost = 0;
		if(gearID != 0){
			// Gear ID 0 always skips this and uses the attribute average.
			if(gearID < AF.GearCode[3] || (gearID >= AF.GearCode[11] && gearID < AF.GearCode[12])){
				cost = 5 * AF.Sys.ReadInt("gear", "atk", gearID);
				return cost;
			}
		}
		
		for(int i = 1; i <= 5; i++){
			cost += AF.User.ReadInt("stuff", AF.Attribute[i], stuffID);
		}
		// Integer average of attributes 1–5. For example, a sum of 52 gives 10.
		cost = cost / 5;
		
		return cost;
	}

	//面相VIT設定素材消耗量
	public void MaterialQuantityCalculate(int stuffID, int ItemLevel, float LUKrate, out int M_normal, out int M_special){
		int stuffVIT = AF.User.ReadInt("stuff", "VIT", stuffID);
		M_normal = 1;
		M_special = 0;
		float rate = 0f;
		float _rate = 0f;
		
		switch(ItemLevel)
		{
		case 0:
			rate = 0.10f;
			_rate = 0.05f;
			break;
		case 1:
			rate = 0.20f;
			_rate = 0.10f;
			break;
		case 2:
			rate = 0.40f;
			_rate = 0.10f;
			break;
		case 3:
			rate = 0.20f;
			_rate = 0.20f;
			break;
		default:
			break;
		}
		// With VIT 200, level 2 and luck 1: 0.4 * 200 / 400 = 0.2, a 20% chance of a second normal
		// material. An unknown level leaves both chances at 0.
		rate = (LUKrate * rate) * stuffVIT / 400;
		_rate = (LUKrate * _rate) * stuffVIT / 400;
		
		
		float rand = Random.Range(0.0f, 1.0f);
		if(rand < rate){
			M_normal = M_normal + 1;
		}
		
		rand = Random.Range(0.0f, 1.0f);
		if(rand < _rate){
			M_special = M_special + 1;
		}
	}

	//傷害計算
	public int DamageCalculate(StuffClass SC, StuffClass EC, bool critical ,bool left){
		//左手值=0右手值=1
		int damage=0;
		
		//計算ATK傷害
		int ATK;
		if(left){
			// Unity's int Random.Range excludes the max, so the roll lies in [min, max - 1], or
			// equals min when the two are equal.
			ATK = Random.Range(SC.ATKmin0 , SC.ATKmax0);
		}else{
			ATK = Random.Range(SC.ATKmin1 , SC.ATKmax1);
		}
		//計算防禦
		int DEF = Random.Range(EC.DEFmin , EC.DEFmax);
		// Statu[20] takes precedence over Statu[18]. Statu[33] then doubles again, so defence can
		// reach ×4.
		if(EC.Statu[20] > 0){
			DEF = (int)(DEF * 2.0f);
		}else if(EC.Statu[18] > 0){
			DEF = (int)(DEF * 1.5f);
		}
		if(EC.Statu[33] > 0){
			DEF *= 2;
		}
		//總傷害是ATK+STR*1
		damage += ATK + SC.Attribute[1];
		
		//有沒有狀態技能傷害倍數
		if(SC.Statu[29]>0){
			// Only the first active multiplier applies. It is reset on SC, so it lasts for this
			// one hit.
			damage*=2;
			SC.Statu[29]=0;
		}else if(SC.Statu[30]>0){
			damage = (int)(damage * 2.5f);
			SC.Statu[30]=0;
		}else if(SC.Statu[31]>0){
			damage*=3;
			SC.Statu[31]=0;
		}
		//最小傷害值
		int minDamage = (int)(damage*(Random.Range(0.2f , 0.4f)));
		
		// A critical skips the defence subtraction entirely.
		if(critical){
			
		}else{
			//計算扣除防禦值的傷害
			damage -= (DEF + EC.Attribute[4]);
		}
		//當傷害小於最小傷害值1時取最小傷害值
		if(damage <= minDamage){
			damage = minDamage;
		}
		//這一步會造成有些傷害是0的情況~最小傷害值為1
		if(damage <= 1){
			damage = 1;
		}
		
		
		//MAGIC
		int magic =0 ;
		int MATKmin =0 ;
		int MATKmax =0 ;
		if(left){
			magic = SC.magic0;
			MATKmin = SC.MATKmin0;
			MATKmax = SC.MATKmax0;
		}else{
			magic =SC.magic1;
			MATKmin = SC.MATKmin1;
			MATKmax = SC.MATKmax1;
		}
		
		//MATK是亂數技能攻擊出來的值
		int MATK = Random.Range(MATKmin,MATKmax);
		
		// Magic damage is added on top of the physical damage floor of 1.
		int MAGICDAMAGE = MagicDamageCalculat(SC , EC, magic, MATK);
		return damage + MAGICDAMAGE;
	}
	
	public int MagicDamageCalculat(StuffClass SC , StuffClass EC, int magic, int MATK){
		int Mdamage = 0;
		//三系屬性轉換為0~3
		magic -= 1;

		int weak = 0;
		if(magic % 2 == 0){
			// Elements pair as (0,1), (2,3) and (4,5), each the other's weak side.
			weak = magic+1;
		}else{
			weak = magic-1;
		}
		
		//抓MDEF差距
		// Copies, so that a buff raises this hit's defence and not the enemy's stored one.
		List<int> MDEFmin = new List<int>(EC.MDEFmin);
		List<int> MDEFmax = new List<int>(EC.MDEFmax);
		if(EC.Statu[21] > 0){
			for(int i = 0; i < 6; ++i){
				MDEFmin[i] = (int)(MDEFmin[i] * 2.0f);
				MDEFmax[i] = (int)(MDEFmax[i] * 2.0f);
			}
		}else if(EC.Statu[19] > 0){
			for(int i = 0; i < 6; ++i){
				MDEFmin[i] = (int)(MDEFmin[i] * 1.5f);
				MDEFmax[i] = (int)(MDEFmax[i] * 1.5f);
			}
		}
		if(EC.Statu[33] > 0){
			for(int i = 0; i < 6; ++i){
				MDEFmin[i] *= 2;
				MDEFmax[i] *= 2;	
			}
		}
		
		int weaky = 2;
		// Skill 246 raises the weak-element multiplier from 2 to 4.
		if(SC.skills.Contains(246)){
			weaky = 4;
		}
		int sum = 0;
		for(int i = 0; i < 6; ++i){
			sum += MDEFmin[i];
		}
		// With no magic defence at all, damage is a flat difference of the two Attribute[3] values
		// plus MATK.
		if(sum == 0){
			int damage = 0;
			damage = MATK + SC.Attribute[3] - EC.Attribute[3];
			Mdamage += damage;
			if(damage<0)damage = 0;
		}else{
			// Each element with defence contributes its own damage, weighted by its share of the
			// defence. For example, with unbuffed MDEFmin [10, 0, 30, 0, 0, 0] and magic 0:
			// element 0 is halved at weight 0.25, and element 2 counts in full at weight 0.75.
			for(int i=0 ; i < 6 ; ++i){
				if(MDEFmin[i]==0){
					continue;
				}
				int damage=0;
				if(i == magic ){
					damage = (MATK + SC.Attribute[3] - Random.Range(MDEFmin[i] , MDEFmax[i]) - EC.Attribute[3])/2;
				}else if(i == weak ){
					damage = (MATK + SC.Attribute[3] - Random.Range(MDEFmin[i] , MDEFmax[i]) - EC.Attribute[3])*weaky;
				}else{
					damage = (MATK + SC.Attribute[3] - Random.Range(MDEFmin[i] , MDEFmax[i]) - EC.Attribute[3]);
				}
				if(damage < 0)damage = 0;
				Mdamage+= (int)(damage * ((float)EC.MDEFmin[i] / (float)sum));
			}
		}
		
		//裝備技能影響
		if(magic == 0){
			//金剋木
			if(SC.skills.Contains(311)){
				// Each skill multiplier rounds with +0.5 before truncation. For example, 50 × 1.1
				// = 55.5 becomes 55. The multipliers chain in the order written.
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(SC.skills.Contains(312)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			if(EC.skills.Contains(313)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(EC.skills.Contains(314)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			//金耐木
			if(EC.skills.Contains(320)){
				Mdamage = (int)(((float)Mdamage * 0.8f) + 0.5f);
			}
			if(EC.skills.Contains(321)){
				Mdamage = (int)(((float)Mdamage * 0.6f) + 0.5f);
			}
		}else if(magic == 1){ //木剋土
			if(SC.skills.Contains(313)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(SC.skills.Contains(314)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			if(EC.skills.Contains(311)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(EC.skills.Contains(312)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			//土耐木
			if(EC.skills.Contains(322)){
				Mdamage = (int)(((float)Mdamage * 0.8f) + 0.5f);
			}
			if(EC.skills.Contains(323)){
				Mdamage = (int)(((float)Mdamage * 0.6f) + 0.5f);
			}
		}else if(magic == 2){ //土剋水
			if(SC.skills.Contains(315)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(SC.skills.Contains(316)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			if(EC.skills.Contains(317)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(EC.skills.Contains(318)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			//水耐土
			if(EC.skills.Contains(324)){
				Mdamage = (int)(((float)Mdamage * 0.8f) + 0.5f);
			}
			if(EC.skills.Contains(325)){
				Mdamage = (int)(((float)Mdamage * 0.6f) + 0.5f);
			}
		}else if(magic == 3){ //水剋火
			if(SC.skills.Contains(317)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(SC.skills.Contains(318)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			if(EC.skills.Contains(315)){
				Mdamage = (int)(((float)Mdamage * 1.1f) + 0.5f);
			}
			if(EC.skills.Contains(316)){
				Mdamage = (int)(((float)Mdamage * 1.2f) + 0.5f);
			}
			//火耐水
			if(EC.skills.Contains(326)){
				Mdamage = (int)(((float)Mdamage * 0.8f) + 0.5f);
			}
			if(EC.skills.Contains(327)){
				Mdamage = (int)(((float)Mdamage * 0.6f) + 0.5f);
			}
		}
		//元素耐性
		if(magic >= 0 && magic <= 3){
			if(EC.skills.Contains(328)){
				Mdamage = (int)(((float)Mdamage * 0.7f) + 0.5f);
			}
			if(SC.skills.Contains(319)){
				Mdamage = (int)(((float)Mdamage * 1.15f) + 0.5f);
			}
		}
		//魔攻免疫
		if(EC.skills.Contains(329)){
			Mdamage = (int)(((float)Mdamage * 0.5f) + 0.5f);
		}
		if(Mdamage < 0){
			Mdamage = 0;
		}
		
		return Mdamage;
	}

	//爆擊計算
	public bool CriticalCauculate(StuffClass SC){
		float rand = Random.Range(0 , 100);
		// The roll is an int from 0 to 99. Attribute[5] of 55 gives rand < 5, a 5% chance.
		if(rand < (float)SC.Attribute[5] / 11){
			return true;
		}else{
			return false;
		}
	}

	//miss
	public bool MissCalculate(StuffClass provider, StuffClass receiver, int rate){
		float fate = provider.Attribute[2] + provider.Attribute[5] * 0.25f;
		float def = receiver.Attribute[2] * 0.5f;
		// With provider Attribute[2] 20 and Attribute[5] 40, fate is 30. With receiver
		// Attribute[2] 60, def is 30. A rate of 10 then gives a 0.1 chance of returning true.
		float missrate = (fate / def) * rate / 100f ;
		float rand = Random.Range(0f , 1f);
		if(rand <= missrate){
			return true;
		}else{
			return false;
		}
	}

	//攻擊序
	public bool AttackFirst(StuffClass Mystuff,StuffClass Myenemy){
		// The + 1 makes the roll reach Attribute[5] inclusive. Ties go to Mystuff.
		float myfireSpeed = Mystuff.Attribute[2] + Random.Range(0,Mystuff.Attribute[5] + 1);
		float enemyfireSpeed = Myenemy.Attribute[2] + Random.Range(0 , Myenemy.Attribute[5] + 1);
		if(myfireSpeed >= enemyfireSpeed){
			return true;
		}else{
			return false;
		}
	}

	//經驗值求得
	public int Exp (int level){
		// Level squared over 200, rounded, within 1 to 1500. For example, level 100 gives 50, and
		// level 600 is capped at 1500.
		int Exp = (int)(level * ((float)level / 200) + 0.5f); 
		if(Exp < 1)Exp = 1;
		else if(Exp > 1500)Exp = 1500;
		return Exp;
	}

	public int HPEXP (int level){
		int Exp = (int)(level * ((float)level / 1000) + 0.5f);
		// Level 100 gives 10, then 2 after the integer division by 5.
		Exp /= 5;
		if(Exp < 1)Exp = 1;
		else if(Exp > 300)Exp = 300;
		return Exp;
	}

	//能力值求得
	public int JP(int JP, int growLv){
		if(growLv == 0){
			return 0;
		}
		// Each grow level above 1 adds half the base. For example, JP 40 at growLv 3 gives 80.
		return (int)( (float)JP * (1 + ((growLv - 1) * 0.5)));
	}


	public int GearCode(int gearID){
		int layer = 0;
		// Every range is tested and the last match wins. An ID outside all ranges returns 0, the
		// same as the first range.
		for(int i = 0; i < AF.GearCode.Length - 1; i++){
			if(gearID >= AF.GearCode[i] && gearID < AF.GearCode[i + 1]){
				layer = i;
			}
		}
		return layer;
	}
}
