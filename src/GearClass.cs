
/// <summary>
/// One piece of gear as the gear_storage, gear_onuse and gear_temp rows hold it.
/// </summary>
public class GearClass {
	public int gearID;
	public int ATKname;
	public int MATKname;
	public int ATKmin;
	public int ATKmax;
	public int magic;
	public int mATK_min;
	public int mATK_max;
	public int crafter;
	public int price;
}
