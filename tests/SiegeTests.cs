/*
 * Drives the siege-stage scripts through whole game flows on the empty scene GameTest builds:
 * starting and leaving a stage, buying soldiers, attacker spawning and combat, castle hits, stage
 * clears, the paid skill, quitting a run and the lose timer. Each test sets up a script with Wire,
 * Slider or Prefab, calls its public methods or advances Host frames, then checks sliders, texts,
 * active flags, clone counts and, where the script saves, the GC row of Date.db. Objects the
 * scripts reach by name, such as BloodSliderCB and CbGOD, are made under exactly those names.
 * Tests that save call Data first so Date.db exists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SiegeTests : GameTest
{
    /// <summary>
    /// Puts the coin counter on an object named CbGOD. Tests read its CbGod after actions that were
    /// never handed this object, so the scripts must reach it by that name.
    /// </summary>
    static God Coins(int coins)
    {
        God god = Ui("CbGOD").AddComponent<God>();
        god.CbGod = coins;
        return god;
    }

    /// <summary>
    /// A plain UI object with a tag, for units that the scripts collide with or remove by tag.
    /// </summary>
    static GameObject Unit(string name, string tag)
    {
        GameObject unit = Ui(name);
        unit.tag = tag;
        return unit;
    }

    [Fact]
    public void StartingAStageRunsItsTimersAndLeavingShowsTheStartScreen()
    {
        StartF stage = Wire<StartF>("StartF");
        // Both timers start disabled so that the asserts after startit show that startit enables
        // them.
        stage.BloodTime.AddComponent<timeSlider>().enabled = false;
        stage.CBgongjiSlider.AddComponent<CBgongjiSlider>().enabled = false;

        stage.startit();
        Assert.True(stage.BloodTime.GetComponent<timeSlider>().enabled);
        Assert.True(stage.CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled);
        Assert.False(stage.startS.activeSelf || stage.UP.activeSelf);

        // Hidden beforehand so the assert after Outit shows that Outit makes it active again.
        stage.StartSS.SetActive(false);
        stage.Outit();
        Assert.False(stage.FuBen.activeSelf);
        Assert.True(stage.StartSS.activeSelf);
    }

    [Fact]
    public void SendingASoldierCostsTwentyCoins()
    {
        // With 30 coins the first send pays 20 and leaves 10. The second send, at 10 coins, must
        // neither pay nor spawn a soldier.
        God coins = Coins(30);
        AttackGc attack = Wire<AttackGc>("AttackGc");
        attack.Soldier = Prefab("Soldier");

        attack.OAttack();
        Assert.Equal(10, coins.CbGod);
        Assert.Equal(1, Copies(attack.Soldier));
        // The clone is parented under OnSoldier, an object that Wire created.
        Assert.Same(attack.OnSoldier.transform, GameObject.Find("Soldier(Clone)").transform.parent);

        attack.OAttack();
        Assert.Equal(10, coins.CbGod);
        Assert.Equal(1, Copies(attack.Soldier));
    }

    [Fact]
    public void AttackersSpawnMoveLeftAndFallToSoldiers()
    {
        GameObject attacker = Prefab("Attacker");
        attacker.AddComponent<CBgongji>().HP = 20;
        CBgongjiSlider spawner = Slider("CBgongjiSlider", 100).AddComponent<CBgongjiSlider>();
        spawner.gongji = Objects("gongji", 6).Select(o => o.transform).ToArray();
        // Both spawn slots hold this one prefab, so whichever slot is picked, each spawn is an
        // Attacker(Clone) with 20 HP.
        spawner.CBgongji = new[] { attacker, attacker };
        spawner.CB = Ui("CB");

        // At 0.02 s a frame, 49 frames make 0.98 s and nothing spawns. The 50th frame reaches 1.0
        // s and spawns one attacker, after which the spawn slider reads 100.
        Frames(49, 0.02f);
        Assert.Equal(0, Copies(attacker));
        Host.Frame(0.02f);
        Assert.Equal(1, Copies(attacker));
        Assert.Equal(100, spawner.GetComponent<Slider>().value);
        GameObject spawned = GameObject.Find("Attacker(Clone)");
        Assert.Same(spawner.CB.transform, spawned.transform.parent);
        // Two more frames move the clone left to x = -14.
        Frames(2, 0.02f);
        Assert.Equal(-14, spawned.transform.position.x);

        Collider soldier = Unit("Sol", "Sol").AddComponent<Collider>();
        // A God-tagged collider does not count as a hit. The attacker survives three hits from the
        // Sol collider and is gone after the fourth.
        spawned.SendMessage("OnTriggerEnter", Unit("Other", "God").AddComponent<Collider>());
        for (int hit = 0; hit < 3; hit++)
            spawned.SendMessage("OnTriggerEnter", soldier);
        Assert.Equal(1, Copies(attacker));
        spawned.SendMessage("OnTriggerEnter", soldier);
        Assert.Equal(0, Copies(attacker));
    }

    [Fact]
    public void ACastleHitLowersItsHealthAndSpawnsUnits()
    {
        // Made under the name the castle looks up. The 300 maximum minus hurtValue 15 gives 285,
        // shown as 285/300.
        GameObject castleHealth = Slider("BloodSliderCB", 300);
        TheChengBao castle = Wire<TheChengBao>("TheChengBao");
        castle.hurtValue = 15;
        castle.att = Prefab("att");
        castle.God = Prefab("GodUnit");

        // A single attacker entering both lowers the health and spawns an att and a GodUnit, under
        // OnAtt and OnGod.
        castle.gameObject.SendMessage("OnTriggerEnter", Ui("Attacker").AddComponent<Collider>());
        Assert.Equal(285, SliderOf(castleHealth).value);
        Assert.Equal("285/300", TextOf(castle.bloodText));
        Assert.Same(castle.OnAtt.transform, GameObject.Find("att(Clone)").transform.parent);
        Assert.Same(castle.OnGod.transform, GameObject.Find("GodUnit(Clone)").transform.parent);
    }

    [Fact]
    public void ClearingAStageRaisesTheNextAndPaysCoins()
    {
        // Date.db must exist before bloods saves the new tier.
        Data();
        God coins = Coins(0);
        BloodSlider blood = Slider("BloodSliderCB", 300).AddComponent<BloodSlider>();
        blood.i = 1;
        blood.MaxNum = 1;
        blood.bloodText = Ui("bloodText");
        blood.NumText = Ui("NumText");
        blood.timeSlider = Slider("timeSlider", 500);
        SliderOf(blood.timeSlider).value = 7;
        blood.God = coins.gameObject;
        blood.chengbao = blood.cbboss = blood.cbbossa = Program.Blank(7);
        blood.tcb = blood.tcbboss = blood.tcbbossa = Ui("tcb").GetComponent<Image>();

        // At full health nothing advances, so i stays 1.
        blood.bloods();
        Assert.Equal(1, blood.i);

        // Emptied health clears tier 1: i and MaxNum become 2, the castle is rebuilt at 500/500,
        // the timer reads 520, 500 coins are paid and both counters are saved to the GC row.
        SliderOf(blood.gameObject).value = 0;
        blood.bloods();
        Assert.Equal(2, blood.i);
        Assert.Equal(2, blood.MaxNum);
        Assert.Equal(520, SliderOf(blood.timeSlider).value);
        Assert.Equal(500, SliderOf(blood.gameObject).value);
        Assert.Equal("Num:2", TextOf(blood.NumText));
        Assert.Equal("500/500", TextOf(blood.bloodText));
        Assert.Equal(500, coins.CbGod);
        Assert.Equal(2, Saved("GC", "CBNumI"));
        Assert.Equal(2, Saved("GC", "MaxNumI"));
    }

    [Fact]
    public void TheSkillHitsTheCastleThenCoolsDown()
    {
        // Data creates Date.db so that Ongo can save the coins left over.
        Data();
        God coins = Coins(120);
        GameObject castleHealth = Slider("BloodSliderCB", 300);
        Skill skill = Wire<Skill>("Skill");
        skill.cost = 50;
        skill.power = 100;
        skill.noGod = Prefab("noGod");
        skill.BloodSlider = castleHealth;
        skill.SkillBlood = Slider("SkillBlood", 500);
        skill.SkillBlood.AddComponent<SkillBlood>().zhizhao = skill.gameObject;
        skill.SkillBlood.SetActive(false);

        // With 120 coins and a cost of 50 the skill leaves 70, and power 100 takes health from 300
        // to 200. The effect and the cooldown bar show, and the button turns off.
        skill.Ongo();
        Assert.Equal(200, SliderOf(castleHealth).value);
        Assert.Equal("200/300", TextOf(skill.BloodText));
        Assert.Equal(70, coins.CbGod);
        Assert.True(skill.Specisls.activeSelf && skill.SkillBlood.activeSelf);
        Assert.False(On(skill.gameObject));
        Assert.Equal(70, Saved("GC", "GcGod"));

        // At 0.02 s a frame the cooldown lasts 500 frames. After 499 the button is still off. On
        // the 500th it turns back on, and the bar hides and refills to 500.
        Frames(499, 0.02f);
        Assert.False(On(skill.gameObject));
        Host.Frame(0.02f);
        Assert.True(On(skill.gameObject));
        Assert.False(skill.SkillBlood.activeSelf);
        Assert.Equal(500, SliderOf(skill.SkillBlood).value);

        // A cost of 100, above the 70 coins held, spawns one noGod warning and charges nothing.
        skill.cost = 100;
        skill.Ongo();
        Assert.Equal(1, Copies(skill.noGod));
        Assert.Equal(70, coins.CbGod);
    }

    [Fact]
    public void QuittingARunRemovesUnitsAndStartsTheNextAtTheSavedTier()
    {
        // Data creates Date.db, which closeit writes CBtimeLostI to.
        Data();
        Close close = Wire<Close>("Close");
        close.blood = Slider("BloodSliderCB", 900);
        close.blood.AddComponent<BloodSlider>().MaxNum = 12;
        close.blood.GetComponent<BloodSlider>().i = 6;
        close.timei = close.CBtime = Slider("timeSlider", 620);
        close.timei.AddComponent<timeSlider>();
        close.CBgongjiSlider = Slider("CBgongjiSlider", 100);
        close.CBgongjiSlider.AddComponent<CBgongjiSlider>();
        close.GcGod.AddComponent<God>();
        Unit("God", "God");
        Unit("Sol", "Sol");

        // SureClose pauses both timers behind a confirm window, and NotSure resumes them.
        close.SureClose();
        Assert.True(close.surecloseWindow.activeSelf);
        Assert.False(close.timei.GetComponent<timeSlider>().enabled || close.CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled);
        close.NotSure();
        Assert.False(close.surecloseWindow.activeSelf);
        Assert.True(close.timei.GetComponent<timeSlider>().enabled && close.CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled);

        // closeit removes every God and Sol unit, pays coins that follow MaxNum and resets to tier
        // 1 with 300/300 health and a 500 timer. MaxNum 12 pays 3000, 35 pays 14000 and 55 pays
        // 55000.
        close.closeit();
        Assert.Empty(GameObject.FindGameObjectsWithTag("God").Concat(GameObject.FindGameObjectsWithTag("Sol")));
        Assert.Equal(2, close.CBtime.GetComponent<timeSlider>().timeLostI);
        Assert.Equal(3000, close.GcGod.GetComponent<God>().CbGod);
        Assert.Equal(2, Saved("GC", "CBtimeLostI"));
        Assert.Equal(1, close.blood.GetComponent<BloodSlider>().i);
        Assert.Equal(300, SliderOf(close.blood).value);
        Assert.Equal("300/300", TextOf(close.bloodText));
        Assert.Equal("Num:1", TextOf(close.GCNum));
        Assert.Equal(500, SliderOf(close.timei).value);
        Assert.False(close.fuben.activeSelf);

        close.blood.GetComponent<BloodSlider>().MaxNum = 35;
        close.closeit();
        Assert.Equal(14000, close.GcGod.GetComponent<God>().CbGod);
        close.blood.GetComponent<BloodSlider>().MaxNum = 55;
        close.closeit();
        Assert.Equal(55000, close.GcGod.GetComponent<God>().CbGod);
    }

    [Fact]
    public void TheStageTimerShowsTheLoseScreenAndRetryOrLeaveResetIt()
    {
        Lost lost = Wire<Lost>("Lost");
        lost.BloodCB = Slider("BloodSliderCB", 300);
        SliderOf(lost.BloodCB).value = 40;
        // The timer starts at 5, and the asserts below show it running out on the fifth 0.02 s
        // frame. At that point it shows Lose and stops itself.
        lost.BloodTime = Slider("timeSlider", 5);
        lost.BloodTime.AddComponent<timeSlider>().Lose = lost.Lose;
        lost.Lose.SetActive(false);
        lost.CBgongjiSlider.AddComponent<CBgongjiSlider>().enabled = false;
        // Wire gives this object only UI components, so the spawner's slider is added here.
        lost.CBgongjiSlider.AddComponent<Slider>().maxValue = 100;

        Frames(4, 0.02f);
        Assert.False(lost.Lose.activeSelf);
        Host.Frame(0.02f);
        Assert.True(lost.Lose.activeSelf);
        Assert.False(lost.BloodTime.GetComponent<timeSlider>().enabled);

        // againit hides Lose and restores castle health to 300. It also restarts the timer, which
        // reads 3 after two more frames.
        lost.againit();
        Assert.False(lost.Lose.activeSelf);
        Assert.Equal(300, SliderOf(lost.BloodCB).value);
        Frames(2, 0.02f);
        Assert.Equal(3, SliderOf(lost.BloodTime).value);

        Unit("Sol", "Sol");
        // outit removes the Sol units, stops the timer back at a full 5 and returns to the start
        // screen.
        lost.outit();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Sol"));
        Assert.False(lost.BloodTime.GetComponent<timeSlider>().enabled);
        Assert.Equal(5, SliderOf(lost.BloodTime).value);
        Assert.False(lost.FuBen.activeSelf);
        Assert.True(lost.StartSS.activeSelf && lost.starti.activeSelf);
    }
}
