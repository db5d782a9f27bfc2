using System.Collections.Generic;
using Xunit;

// The rules that read the game's data: prices, costs, names, luck, a fighter's load and the
// storage numbering.
public class DataRulesTests
{
    // Anna (staff 2): STR 10, DEX 12, INT 8, VIT 10, LUK 10; the tutorial is over.
    const string Anna =
        "UPDATE user_data SET tutorial = 100 WHERE ID = 0;" +
        "INSERT INTO stuff VALUES (2, 'Anna', 100, 0, 10, 0, 12, 0, 8, 0, 10, 0, 10, 0, 2, NULL, NULL, NULL, NULL, NULL);";

    static GearClass Gear(int gearID, int min, int max, int magic = 0, int mmin = 0, int mmax = 0)
    {
        return new GearClass { gearID = gearID, ATKmin = min, ATKmax = max, magic = magic, mATK_min = mmin, mATK_max = mmax };
    }

    [Fact]
    public void PricesAndCosts()
    {
        new Game(Anna);
        // Iron Sword: price 80, atk 12, matk 6.
        GearClass sword = Gear(401, 14, 18);
        AF.fomula.PriceCalculate(ref sword);
        Assert.Equal(96, sword.price);
        sword = Gear(401, 14, 18, 5, 8, 10);
        AF.fomula.PriceCalculate(ref sword);
        Assert.Equal(108, sword.price);
        // Silver Ring: price 120 plus 4 a point above its atk 3, floored at 1.
        GearClass ring = Gear(750, 1, 13, 4, 0, 9);
        AF.fomula.PriceCalculate(ref ring);
        Assert.Equal(180, ring.price);
        ring = Gear(750, 1, -30);
        AF.fomula.PriceCalculate(ref ring);
        Assert.Equal(1, ring.price);
        // The boss's sales skill raises every price.
        AF.User.WriteInt("user_data", "BossSkills3", 0, 2);
        sword = Gear(401, 14, 18, 5, 8, 10);
        AF.fomula.PriceCalculate(ref sword);
        Assert.Equal(140, sword.price);

        // Materials and adventure items cost five times their atk; gear the worker's mean attribute.
        Assert.Equal(20, AF.fomula.CostCalculate(2, 200));
        Assert.Equal(15, AF.fomula.CostCalculate(2, 800));
        Assert.Equal(10, AF.fomula.CostCalculate(2, 401));
        Assert.Equal(10, AF.fomula.CostCalculate(2, 0));
    }

    [Fact]
    public void GearNames()
    {
        new Game(Anna);
        GearClass gear = Gear(401, 24, 36);
        AF.fomula.GearNameSetter(ref gear);
        Assert.Equal(" Legendary Iron Sword", AF.fomula.GearNameGenerater(gear));
        gear = Gear(401, 12, 13, 5, 13, 14);
        AF.fomula.GearNameSetter(ref gear);
        Assert.Equal("Divine Fire Plain Iron Sword", AF.fomula.GearNameGenerater(gear));
        // Below the table attack the gear is crude; weak magic takes the faint prefix.
        gear = Gear(401, 10, 20, 5, 2, 3);
        AF.fomula.GearNameSetter(ref gear);
        Assert.Equal("Faint Crude Iron Sword", AF.fomula.GearNameGenerater(gear));
        // Rings are named by the attribute they raise and how much.
        gear = Gear(750, 1, 60);
        AF.fomula.GearNameSetter(ref gear);
        Assert.Equal(" Strong Silver Ring", AF.fomula.GearNameGenerater(gear));
    }

    [Fact]
    public void LuckIsNeutralAtTutorialStepFour()
    {
        new Game(Anna);
        float rate = AF.fomula.LukRateCalculate(2);
        Assert.InRange(rate, 0f, 2f);
        AF.User.WriteInt("user_data", "tutorial", 0, 4);
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal(1f, AF.fomula.LukRateCalculate(2));
        }
    }

    [Fact]
    public void AFighterLoadsGearThenRingThenPassiveSkills()
    {
        // Iron Sword with fire magic in the main hand; a ring of STR +20 that raises fire magic
        // attack by half; skills STR +10 and STR +10%.
        new Game(Anna +
            "UPDATE stuff SET skill0 = 330, skill1 = 332 WHERE ID = 2;" +
            "INSERT INTO gear_onuse VALUES (10, 401, 0, 0, 14, 18, 5, 8, 10, 2, 96);" +
            "INSERT INTO gear_onuse VALUES (14, 750, 0, 0, 1, 20, 5, 1, 50, 2, 200);");
        StuffClass anna = new StuffClass();
        AF.StuffDB.PutDBinStuff(ref anna, 2);
        Assert.Equal(new List<int> { 330, 332, 999, 999, 999 }, anna.skills);
        Assert.Equal(14, anna.ATKmin0);
        Assert.Equal(18, anna.ATKmax0);
        Assert.Equal(12, anna.MATKmin0);
        Assert.Equal(15, anna.MATKmax0);
        // 10 + 20 (ring) + 10 (330), then +10% (332).
        Assert.Equal(44, anna.Attribute[1]);
        Assert.Equal(10, anna.Attribute_o[1]);
    }

    [Fact]
    public void StorageIDsStayWithoutGaps()
    {
        new Game(Anna + "UPDATE user_data SET storage = 10 WHERE ID = 0;");
        foreach (int gearID in new[] { 400, 401, 600 })
        {
            AF.UI_s.PutGearInStorage(Gear(gearID, 1, 2));
        }
        Assert.Equal(401, AF.User.ReadInt("gear_storage", "gearID", 1));
        AF.UI_s.DeleteGearInStorage(0);
        Assert.Equal(2, AF.User.CountID("gear_storage"));
        Assert.Equal(401, AF.User.ReadInt("gear_storage", "gearID", 0));
        Assert.Equal(600, AF.User.ReadInt("gear_storage", "gearID", 1));
        AF.UI_s.PutGearInStorage(Gear(450, 1, 2));
        Assert.Equal(450, AF.User.ReadInt("gear_storage", "gearID", 2));
    }
}
