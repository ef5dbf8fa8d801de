/*
 * Tests for challenge mode. Each fact builds the objects it needs through GameTest helpers such as
 * Wire, Slider and Prefab. It then drives them either with timed frames or with the handler a
 * button would call. Finally it checks fields, bar values, label text and rows read back with
 * Saved. The static builders below set fields as the scene would, so every test starts from known
 * numbers. Because frames are stepped in fixed sizes, timed effects land on a predictable frame.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : GameTest
{
    /// <summary>
    /// Wires a TData and sets its gold, so each test starts from an exact balance.
    /// </summary>
    static TData TData(int god)
    {
        TData tdata = Wire<TData>("TData");
        tdata.God = god;
        return tdata;
    }

    /// <summary>
    /// Builds a TBoss at stage 1 with 20 damage, a 500-point boss bar and a 100-point player bar.
    /// It also adds the HText, HFHP and theBJ components and the hit prefab that its methods reach
    /// through. Callers enable it when they want its per-frame logic to run.
    /// </summary>
    static TBoss TBoss()
    {
        TBoss boss = Wire<TBoss>("TBoss");
        // A disabled MonoBehaviour gets no Update calls, so frames stepped during setup leave the
        // boss untouched.
        boss.enabled = false;
        boss.BossI = 1;
        boss.BossHurt = 20;
        boss.TBossSlider = Slider("TBossSlider", 500);
        boss.playerSlider = Slider("playerSlider", 100);
        boss.THText.AddComponent<HText>();
        boss.THuiFu.AddComponent<HFHP>();
        // The background component gets six blank sprites and a link back to the boss object.
        boss.Bj.AddComponent<theBJ>().BJspr = Program.Blank(6);
        boss.Bj.GetComponent<theBJ>().TBoss = boss.gameObject;
        boss.BeAttack = Prefab("BeAttack");
        return boss;
    }

    /// <summary>
    /// An upgrade as the scene sets it: its step, its cost and the notice for a shortfall.
    /// </summary>
    static T Upgrade<T>(int allhurt, int need) where T : MonoBehaviour, new()
    {
        T upgrade = Wire<T>(typeof(T).Name);
        // Reflection lets one generic helper set Allhurt and AllNeedGod on any upgrade type, since
        // the only constraint it can use is MonoBehaviour.
        typeof(T).GetField("Allhurt").SetValue(upgrade, allhurt);
        typeof(T).GetField("AllNeedGod").SetValue(upgrade, need);
        return upgrade;
    }

    [Fact]
    public void TheChallengeBossTakesTapsHitsBackAndResetsTheRunOnDefeat()
    {
        // Data() is called first so the save rows that Saved reads back exist.
        Data();
        TData tdata = TData(0);
        tdata.Hurt = 600;
        tdata.Defense = 100;
        TBoss boss = TBoss();
        boss.enabled = true;
        // Twenty one-second frames with defence 100 still leave the player bar full.
        Frames(20, 1f);
        Assert.Equal(100, SliderOf(boss.playerSlider).value);

        // With 600 damage the first tap clears the 500-point stage 1. Stage and best stage both
        // become 2, and gold grows by 5 plus 700. HText.H becomes 1, damage and defence become 47
        // and 1, the bar refills to 1000, boomTime is 25, and the best stage is saved to TZ.
        boss.HurtBoss();
        Assert.Equal(2, boss.BossI);
        Assert.Equal(2, boss.BossMaxNum);
        Assert.Equal(5 + 700, tdata.God);
        Assert.Equal(1, boss.THText.GetComponent<HText>().H);
        Assert.Equal(new[] { 47, 1 }, new[] { boss.BossHurt, boss.BossDeFense });
        Assert.Equal(1000, SliderOf(boss.TBossSlider).value);
        Assert.Equal(25f, boss.boomTime);
        Assert.Equal(2, Saved("TZ", "TZMaxNum"));
        // The second tap takes 599 off the 1000 bar, which is 600 damage less the new boss defence
        // of 1.
        boss.HurtBoss();
        Assert.Equal(1000 - 599, SliderOf(boss.TBossSlider).value);

        // With defence 0 and LostTime at 2, the boss hit lands within two one-second frames for
        // the full 47.
        tdata.Defense = 0;
        boss.LostTime = 2;
        Frames(2, 1f);
        Assert.Equal(100 - 47, SliderOf(boss.playerSlider).value);
        // With defence equal to the boss damage of 47, twenty-two frames leave the bar at 100 and
        // the next frame brings it to 50.
        tdata.Defense = 47;
        SliderOf(boss.playerSlider).value = 100;
        Frames(22, 1f);
        Assert.Equal(100, SliderOf(boss.playerSlider).value);
        Host.Frame(1f);
        Assert.Equal(50, SliderOf(boss.playerSlider).value);

        // An empty player bar at best stage 25 takes the defeat path on the next frame. Gold
        // becomes 2000 and lostI becomes 3. The boss goes back to stage 1 with 20 damage and 0
        // defence, and both bars reset. The boss, the heal object and the boss object are switched
        // off, and TStart is shown.
        boss.BossMaxNum = 25;
        SliderOf(boss.playerSlider).value = 0;
        tdata.God = 0;
        Host.Frame(1f);
        Assert.Equal(2000, tdata.God);
        Assert.Equal(3, boss.lostI);
        Assert.Equal(new[] { 1, 20, 0 }, new[] { boss.BossI, boss.BossHurt, boss.BossDeFense });
        Assert.Equal(100, SliderOf(boss.playerSlider).maxValue);
        Assert.Equal(500, SliderOf(boss.TBossSlider).value);
        Assert.False(boss.enabled || On(boss.THuiFu) || On(boss.gameObject));
        Assert.True(boss.TStart.activeSelf);
    }

    [Fact]
    public void ARunStartPaysByTheBestStageAndStartTheBossEnablesIt()
    {
        TData tdata = TData(0);
        TBoss boss = TBoss();
        boss.BossMaxNum = 35;
        boss.lostI = 2;
        TStart start = Wire<TStart>("TStart");
        start.Tboss = boss.gameObject;
        // Both buttons are disabled first, so the later check can see them switched back on.
        start.HF.GetComponent<Button>().enabled = false;
        boss.gameObject.GetComponent<Button>().enabled = false;

        // One frame of TStart with lostI 2 and best stage 35 pays the expected 1000 * 2 + 2000 * 3
        // = 8000 gold and moves lostI to 3.
        Host.Frame(0.02f);
        Assert.Equal(3, boss.lostI);
        Assert.Equal(1000 * 2 + 2000 * 3, tdata.God);

        start.ST();
        Assert.True(On(start.HF) && On(boss.gameObject) && boss.enabled);
        Assert.False(start.gameObject.activeSelf);
    }

    [Fact]
    public void ChallengeUpgradesSpendGoldOnAttackDefenceAndHp()
    {
        Data();
        // Starts with 1000 gold to cover four purchases.
        TData tdata = TData(1000);
        TBarn barn = Upgrade<TBarn>(100, 200);
        barn.playerS = Slider("playerS", 100);
        barn.playerS.AddComponent<PSlider>().playerSliderText = barn.playerSText;
        TBarrack barrack = Upgrade<TBarrack>(10, 300);
        TWeapoon weapon = Upgrade<TWeapoon>(5, 200);
        TArmor armor = Upgrade<TArmor>(10, 150);
        TTrain train = Upgrade<TTrain>(5, 300);
        // One frame fills the barn label with its HP step and 5 on the next line.
        Host.Frame(0.02f);
        Assert.Equal("HP+100\n5", TextOf(barn.hurtText));

        // The four purchases cost 300 + 200 + 150 + 200 = 850. Barrack and weapon add 10 and 5
        // attack, and armour adds 10 defence. Barn raises the player bar to 200 and PSlider.HP to
        // 5. Each step also grows: barrack 10 to 17, weapon 5 to 10, armour 10 to 13 and barn 100
        // to 200, and the barrack cost shows 400.
        barrack.UpT();
        weapon.UpT();
        armor.UpT();
        barn.UpT();
        Assert.Equal(1000 - 300 - 200 - 150 - 200, tdata.God);
        Assert.Equal(10 + 5, tdata.Hurt);
        Assert.Equal(10, tdata.Defense);
        Assert.Equal(200, SliderOf(barn.playerS).value);
        Assert.Equal(5, barn.playerS.GetComponent<PSlider>().HP);
        Assert.Equal("400", TextOf(barrack.NeedGodText));
        Assert.Equal(new[] { 17, 10, 13, 200 }, new[] { barrack.Allhurt, weapon.Allhurt, armor.Allhurt, barn.Allhurt });

        // Exactly 300 gold buys training, which adds 5 to both attack and defence. The next call
        // has no gold left, so it makes one noGod copy and AllI stays at 1.
        tdata.God = 300;
        train.UpT();
        Assert.Equal(new[] { 0, 20, 15 }, new[] { tdata.God, tdata.Hurt, tdata.Defense });
        train.noGod = Prefab("noGod");
        train.UpT();
        Assert.Equal(1, Copies(train.noGod));
        Assert.Equal(1, train.AllI);
    }

    [Fact]
    public void RegenerationAddsHpOnItsTickButNeverOverfills()
    {
        // A PSlider with HP 20 sits on a half-full 100-point bar.
        PSlider regen = Slider("playerSlider", 100).AddComponent<PSlider>();
        regen.playerSliderText = Ui("playerSliderText");
        regen.HP = 20;
        SliderOf(regen.gameObject).value = 50;

        // The first two one-second frames add nothing and the third adds 20, so the regeneration
        // tick lands on the third second. The label reads value/max.
        Frames(2, 1f);
        Assert.Equal(50, SliderOf(regen.gameObject).value);
        Host.Frame(1f);
        Assert.Equal(70, SliderOf(regen.gameObject).value);
        Assert.Equal("70/100", TextOf(regen.playerSliderText));

        // From 95 the next tick stops at the 100 cap instead of reaching 115.
        SliderOf(regen.gameObject).value = 95;
        Frames(3, 1f);
        Assert.Equal("100/100", TextOf(regen.playerSliderText));
    }

    [Fact]
    public void HealsSpendHOrDiamondsForAFullBarAndGold()
    {
        // Starts with 25 diamonds for two diamond heals.
        Date data = Data(diamond: 25);
        TData tdata = TData(0);
        HFHP heal = Wire<HFHP>("HF");
        heal.playerSlider = Slider("playerSlider", 100);
        heal.HText.AddComponent<HText>().H = 10;

        SliderOf(heal.playerSlider).value = 10;
        // UpHp takes the HText count from 10 to 0, fills the bar to 100 and pays 500 gold. With
        // the count at 0, the second call leaves the bar at 10.
        heal.UpHp();
        Assert.Equal(100, SliderOf(heal.playerSlider).value);
        Assert.Equal(0, heal.HText.GetComponent<HText>().H);
        Assert.Equal(500, tdata.God);
        SliderOf(heal.playerSlider).value = 10;
        heal.UpHp();
        Assert.Equal(10, SliderOf(heal.playerSlider).value);

        // The first UpHpD costs 10 diamonds (25 to 15), fills the bar and shows -15 as the next
        // cost. It also adds 1500 gold and saves the diamonds. The second call takes the last 15
        // diamonds and adds 2000 gold, so both cost and reward grow per use.
        heal.UpHpD();
        Assert.Equal(100, SliderOf(heal.playerSlider).value);
        Assert.Equal(15, data.Diamond);
        Assert.Equal("-15", TextOf(heal.needText));
        Assert.Equal(500 + 1500, tdata.God);
        Assert.Equal(15, Saved("TanXian", "Diamond"));
        heal.UpHpD();
        Assert.Equal(0, data.Diamond);
        Assert.Equal(2000 + 2000, tdata.God);
    }

    [Fact]
    public void AChallengeDefeatResetsUpgradesAndStats()
    {
        TZBossLost lost = Wire<TZBossLost>("TZBossLost");
        lost.gameObject.AddComponent<Slider>().maxValue = 100;
        lost.gameObject.AddComponent<PSlider>().HP = 30;
        lost.TData.AddComponent<TData>().God = 99;
        lost.TBarrack.AddComponent<TBarrack>().AllI = 4;
        lost.TBarn.AddComponent<TBarn>().AllNeedGod = 900;
        lost.TWeapon.AddComponent<TWeapoon>();
        lost.TArmor.AddComponent<TArmor>();
        lost.TTrain.AddComponent<TTrain>().Allhurt = 17;

        // With the bar at 1, TZLost leaves gold at 99; it resets only once the value reaches 0.
        SliderOf(lost.gameObject).value = 1;
        lost.TZLost();
        Assert.Equal(99, lost.TData.GetComponent<TData>().God);

        // At 0 it restores gold 300, defence 0 and attack 15. It clears PSlider.HP and the barrack
        // count, and puts the barn cost and training step back to 200 and 5. It also rewrites the
        // armour cost and boss labels.
        SliderOf(lost.gameObject).value = 0;
        lost.TZLost();
        TData tdata = lost.TData.GetComponent<TData>();
        Assert.Equal(new[] { 300, 0, 15 }, new[] { tdata.God, tdata.Defense, tdata.Hurt });
        Assert.Equal(0, lost.GetComponent<PSlider>().HP);
        Assert.Equal(0, lost.TBarrack.GetComponent<TBarrack>().AllI);
        Assert.Equal(200, lost.TBarn.GetComponent<TBarn>().AllNeedGod);
        Assert.Equal(5, lost.TTrain.GetComponent<TTrain>().Allhurt);
        Assert.Equal("150", TextOf(lost.TArmorTextNeed));
        Assert.Equal("boss\n\n20\n\n0", TextOf(lost.TBossE));
    }
}
