/*
 * Exercises the fomula component's rules directly, with no save or scene: experience and JP
 * curves, craft speed, turn order, critical and miss checks, and physical and magic damage.
 * Fighter fills only the fields these rules read. Unity's Random is seeded before checks that draw
 * from it, so their outcomes repeat.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The battle and growth rules of fomula that adventures and crafting rest on.
public class FomulaTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so every test gets its own component on a
    /// new GameObject.
    /// </summary>
    readonly fomula F = new GameObject("AF").AddComponent<fomula>();

    /// <summary>
    /// DEX sits in Attribute[2] and LUK in Attribute[5]; the second hand gets twice the main hand's
    /// attack, so atk 10 gives 10 and 20. Skills start empty and the six resistance lists at zero,
    /// so tests can add to them.
    /// </summary>
    static StuffClass Fighter(int dex = 10, int luk = 0, int atk = 10, int def = 0)
    {
        StuffClass s = new StuffClass();
        s.Attribute[2] = dex;
        s.Attribute[5] = luk;
        s.ATKmin0 = s.ATKmax0 = atk;
        s.ATKmin1 = s.ATKmax1 = atk * 2;
        s.DEFmin = s.DEFmax = def;
        s.skills = new List<int>();
        s.MDEFmin = new List<int> { 0, 0, 0, 0, 0, 0 };
        s.MDEFmax = new List<int> { 0, 0, 0, 0, 0, 0 };
        return s;
    }

    [Fact]
    public void ExperienceCurvesRoundAndCap()
    {
        Assert.Equal(50, F.Exp(100));
        Assert.Equal(5, F.Exp(30));
        Assert.Equal(1, F.Exp(1));
        // The curve is not linear: 100 gives 50, but 1000 gives 1500.
        Assert.Equal(1500, F.Exp(1000));
        // HPEXP rounds before dividing by 5: 100 gives 10 then 2; 50 gives 3 then 0, raised to 1.
        Assert.Equal(2, F.HPEXP(100));
        Assert.Equal(1, F.HPEXP(50));
        Assert.Equal(300, F.HPEXP(5000));
    }

    [Fact]
    public void GrowthAndCraftSpeed()
    {
        // A second argument of 0 gives no JP; above that JP grows but not in step, with 1 giving
        // 10 and 3 giving 20.
        Assert.Equal(0, F.JP(10, 0));
        Assert.Equal(10, F.JP(10, 1));
        Assert.Equal(20, F.JP(10, 3));
        Assert.Equal(10, F.JP(7, 2));
        // A larger first argument shortens the time: 100 halves 20 to 10, and 0 leaves it at 20.
        Assert.Equal(10f, F.craftspeed(100, 20));
        Assert.Equal(20f, F.craftspeed(0, 20));
    }

    [Fact]
    public void AttackOrderCriticalAndMiss()
    {
        Random.InitState(1);
        Assert.True(F.AttackFirst(Fighter(dex: 10), Fighter(dex: 10)));
        Assert.False(F.AttackFirst(Fighter(dex: 10), Fighter(dex: 20)));
        Assert.False(F.CriticalCauculate(Fighter(luk: 0)));
        Assert.True(F.CriticalCauculate(Fighter(luk: 1100)));
        Assert.True(F.MissCalculate(Fighter(dex: 100), Fighter(dex: 10), 100));
        Assert.False(F.MissCalculate(Fighter(dex: 1), Fighter(dex: 1000), 1));
    }

    [Fact]
    public void DamageHasAFloorAndCriticalIgnoresDefence()
    {
        Random.InitState(2);
        // The third argument marks a critical hit and the fourth picks the main hand; against DEF
        // 100 a normal hit from atk 10 still lands between 2 and 4, and even atk 1 deals 1.
        int low = F.DamageCalculate(Fighter(atk: 10), Fighter(def: 100), false, true);
        Assert.InRange(low, 2, 4);
        Assert.Equal(1, F.DamageCalculate(Fighter(atk: 1), Fighter(def: 100), false, true));
        // A critical skips the defence, dealing the full attack of 10.
        Assert.Equal(10, F.DamageCalculate(Fighter(atk: 10), Fighter(def: 100), true, true));
        // The second hand uses its own attack.
        Assert.Equal(20, F.DamageCalculate(Fighter(atk: 10), Fighter(def: 100), true, false));
    }

    [Fact]
    public void OneShotMultipliersAreUsedUp()
    {
        StuffClass me = Fighter(atk: 10);
        // With both set, only Statu[29] applies to the first hit (10 doubled to 20) and is
        // cleared; Statu[30] then gives the next hit 2.5 times, 25.
        me.Statu[29] = 1;
        me.Statu[30] = 1;
        Assert.Equal(20, F.DamageCalculate(me, Fighter(), true, true));
        Assert.Equal(0, me.Statu[29]);
        Assert.Equal(25, F.DamageCalculate(me, Fighter(), true, true));
        Assert.Equal(0, me.Statu[30]);
        me.Statu[31] = 1;
        Assert.Equal(30, F.DamageCalculate(me, Fighter(), true, true));
        // Statu[31] tripled only one hit, so the next one is back to the plain 10.
        Assert.Equal(10, F.DamageCalculate(me, Fighter(), true, true));
    }

    [Fact]
    public void MagicDamageByResistances()
    {
        StuffClass me = Fighter();
        StuffClass enemy = Fighter();
        // No resistances: raw magic minus the enemy's INT, clamped at 0 only at the end.
        enemy.Attribute[3] = 20;
        Assert.Equal(0, F.MagicDamageCalculat(me, enemy, 1, 10));
        Assert.Equal(10, F.MagicDamageCalculat(me, enemy, 1, 30));
        enemy.Attribute[3] = 0;
        // Each resistance takes its MDEFmin share: the own element halves, others count once.
        enemy.MDEFmin = new List<int> { 10, 0, 0, 30, 0, 0 };
        enemy.MDEFmax = new List<int> { 10, 0, 0, 30, 0, 0 };
        Assert.Equal(11 + 52, F.MagicDamageCalculat(me, enemy, 1, 100));
        // The weak element doubles, or quadruples with skill 246.
        enemy.MDEFmin = new List<int> { 0, 10, 0, 0, 0, 0 };
        enemy.MDEFmax = new List<int> { 0, 10, 0, 0, 0, 0 };
        Assert.Equal(180, F.MagicDamageCalculat(me, enemy, 1, 100));
        me.skills.Add(246);
        Assert.Equal(360, F.MagicDamageCalculat(me, enemy, 1, 100));
        // A magic-defence buff raises each hit's defence alike, and not the enemy's own.
        enemy.Statu[21] = 1;
        int buffed = F.MagicDamageCalculat(me, enemy, 1, 100);
        // Two equal results show the buff does not pile up from call to call.
        Assert.Equal(buffed, F.MagicDamageCalculat(me, enemy, 1, 100));
        Assert.Equal(10, enemy.MDEFmin[1]);
    }

    [Fact]
    public void ElementSkillsScaleMagicDamage()
    {
        StuffClass me = Fighter();
        StuffClass enemy = Fighter();
        me.skills.Add(311);
        Assert.Equal(110, F.MagicDamageCalculat(me, enemy, 1, 100));
        // 311 strengthens element 1 only.
        Assert.Equal(100, F.MagicDamageCalculat(me, enemy, 2, 100));
        // The enemy's skill 329 halves the boosted 110 to 55.
        enemy.skills.Add(329);
        Assert.Equal(55, F.MagicDamageCalculat(me, enemy, 1, 100));
    }
}
