using System.Collections.Generic;

/// <summary>
/// Battle state for one fighter, party member or enemy. Attribute and Attribute_o are filled
/// together at load, so Attribute_o keeps the values read from the data before rings or passive
/// skills change Attribute.
/// </summary>
public class StuffClass{
	/*角色ID*/public int StuffID;	
	/*角色名稱*/public string Name;	/*生命*/public int HP;
	/*技能陣列*/public List<int> skills;
	/*角色素質*/public int[] Attribute=new int[6];
	/*角色素質 (儲存做初始狀態之用)*/public int[] Attribute_o=new int[6];
	/*主手攻擊下限*/public int ATKmin0;
	/*主手攻擊上限*/public int ATKmax0;
	/*副手攻擊下限*/public int ATKmin1;
	/*副手攻擊上限*/public int ATKmax1;
	/*防禦下限*/public int DEFmin;
	/*防禦上限*/public int DEFmax;
	/*主手附加魔法代號*/public int magic0;
	/*副手附加魔法代號*/public int magic1;
	/*主手附加魔法攻擊下限*/public int MATKmin0;
	/*副手附加魔法攻擊下限*/public int MATKmin1;
	/*主手附加魔法攻擊上限*/public int MATKmax0;
	/*副手附加魔法攻擊上限*/public int MATKmax1;
	/*魔法防禦下限，六個元素的陣列*/public List<int> MDEFmin;
	/*魔法防禦上限，六個元素的陣列*/public List<int> MDEFmax;
	/*攻擊機率*/public float AttackRate=5f;	/*施放技能機率*/public float SkillRate=1f;
	/*狀態陣列*/public int[]Statu=new int[34];
	/*回合0是否可再施放防禦一次的布林變數*/public bool skill269;
	/*是否為角色*/public bool Stuff;
	/*是否有附加左手盾牌*/public bool LeftShield;
	/*是否有附加右手盾牌*/public bool RightShield;
	/*是否已發動過技能「偷」*/public bool steal;
}
