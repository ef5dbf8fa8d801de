/*
 * Builds the big-boss screen in code, then drives it with Host.Frame and direct calls to the
 * methods its buttons call. The tests check both the scripts' fields and the BB and TanXian rows
 * saved in Date.db. Each test runs its first frame only after all the wiring, so every Start sees
 * a complete screen. Grade restates the reroll multipliers so that assertions can follow whatever
 * ShuX a reroll lands on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BigBossTests : GameTest
{
    /// <summary>
    /// The big-boss screen: its save, the attack and defence panels, the boss and its countdown.
    /// </summary>
    static BBoss BigBoss()
    {
        // Disabled so Frame never calls its Start or Update; it only holds ZongNum for the objects
        // that point at it.
        TheHonorss honors = Wire<TheHonorss>("Honors");
        honors.enabled = false;
        honors.ZongNum = 10;
        BPlayerHurt attack = Wire<BPlayerHurt>("Gongji");
        BPlayerFang defence = Wire<BPlayerFang>("Fangyu");
        attack.AllMaxNum = defence.AllMaxNum = honors.gameObject;
        // Attack and defence start at multiplier 1, grade value 20 and level price 10, the same
        // starting values the BB seed holds.
        attack.HurtI = defence.FangI = 1;
        attack.ShuX = defence.FShuX = 20;
        attack.DengJiNeed = defence.FDengJiNeed = 10;
        BBoss boss = Wire<BBoss>("AttackTheBoss");
        boss.AttackTheBoss = boss.gameObject;
        boss.AllMaxNum = honors.gameObject;
        boss.PlayerHurt = attack.gameObject;
        boss.PlayerFang = defence.gameObject;
        boss.BossHp = Slider("BossHp", 1);
        boss.PlayerHp = Slider("PlayerHp", 1);
        boss.BText = Prefab("BText");
        BoomN countdown = Wire<BoomN>("BTime");
        countdown.enabled = false;
        countdown.AttackTheBoss = boss.gameObject;
        countdown.BStart = boss.StartButton;
        boss.BTime = countdown.gameObject;
        boss.BTimeText = countdown.TimeText;
        BigBossDB save = Wire<BigBossDB>("BigBossDB");
        save.GJ = attack.gameObject;
        save.FY = defence.gameObject;
        save.BBoss = boss.gameObject;
        return boss;
    }

    static BStart StartButton(BBoss boss)
    {
        BStart start = boss.StartButton.AddComponent<BStart>();
        start.StartB = boss.gameObject;
        start.TimeB = boss.BTime;
        return start;
    }

    [Fact]
    public void TheBigBossSaveIsSeededOnAFirstRunAndLoadedOnTheNext()
    {
        BBoss boss = BigBoss();
        BPlayerHurt attack = boss.PlayerHurt.GetComponent<BPlayerHurt>();
        BPlayerFang defence = boss.PlayerFang.GetComponent<BPlayerFang>();
        attack.DengJiNeed = 99;
        attack.DengJi = 3;
        attack.ShuX = 5;
        attack.HurtI = 5;
        defence.FDengJi = 2;
        defence.FShuX = 0;
        defence.FangI = 2;
        // On the first frame with an empty save, the BB row is seeded with fixed values and the
        // fields set above are left alone, so DengJiNeed stays 99 though the seed stores 10.
        Host.Frame(0.02f);
        Assert.Equal(99, attack.DengJiNeed);
        Assert.Equal(new[] { "Next：187", "Next：54" }, new[] { TextOf(attack.DengJiText), TextOf(defence.DengJiText) });
        Assert.Equal(new[] { 0, 10, 20, 20, 0, 10, 0, 1, 1 },
            new[] { "DJ", "DJneed", "SX", "FSX", "FDJ", "FDJneed", "BI", "FYI", "GJI" }.Select(c => Saved("BB", c)));

        // Writes a save as a previous session would, so the next first frame takes the load
        // branch.
        DBHelper later = new DBHelper("URI=file:" + Application.persistentDataPath + "/Date.db");
        later.UpdateInto("BB", new[] { "DJ", "DJneed", "SX", "FSX", "FDJ", "FDJneed", "BI", "FYI", "GJI" },
            new[] { "3", "140", "5", "0", "2", "90", "4", "2", "5" }, "find", "1");
        later.CloseSqlConnection();

        // No scene is registered under an empty name, so this only clears the objects; the
        // database file stays and BigBoss rebuilds the screen.
        SceneManager.LoadScene("");
        boss = BigBoss();
        Host.Frame(0.02f);
        attack = boss.PlayerHurt.GetComponent<BPlayerHurt>();
        defence = boss.PlayerFang.GetComponent<BPlayerFang>();
        // Each saved column lands in its field: DJ 3, DJneed 140, SX 5 and GJI 5 on attack, and BI
        // 4 becomes BossNumI.
        Assert.Equal(new[] { 3, 140, 5, 5 }, new[] { attack.DengJi, attack.DengJiNeed, attack.ShuX, attack.HurtI });
        Assert.Equal(new[] { 0, 2, 90, 2 }, new[] { defence.FShuX, defence.FDengJi, defence.FDengJiNeed, defence.FangI });
        Assert.Equal(4, boss.BossNumI);
    }

    [Fact]
    public void BeatingTheBigBossLoadsTheNextRebuildsStatsAndPaysDiamonds()
    {
        Date data = Data(diamond: 5);
        BBoss boss = BigBoss();
        BStart start = StartButton(boss);
        Host.Frame(0.02f);
        Assert.Equal("17000/17000", TextOf(boss.BossHpText));
        Assert.Equal(5000, SliderOf(boss.PlayerHp).value);

        start.BStartt();
        Assert.True(On(boss.gameObject) && boss.BTime.GetComponent<BoomN>().enabled);
        Assert.False(start.gameObject.activeSelf);
        boss.PlayerHurt.GetComponent<BPlayerHurt>().hurt = 20000;
        boss.PlayerFang.GetComponent<BPlayerFang>().Fang = 1000;
        // The bound of 100 turns keeps a run that never wins from looping forever.
        for (int turn = 0; turn < 100 && boss.BossNumI == 0; turn++)
            boss.AttackBoss();

        Assert.Equal(1, boss.BossNumI);
        Assert.Equal("37000/37000", TextOf(boss.BossHpText));
        Assert.Equal(10000, SliderOf(boss.PlayerHp).value);
        Assert.Equal(1500, boss.BossHurt);
        Assert.Equal(2, boss.PlayerHurt.GetComponent<BPlayerHurt>().HurtI);
        Assert.Equal(20, boss.PlayerHurt.GetComponent<BPlayerHurt>().hurt);
        Assert.Equal(6, boss.PlayerFang.GetComponent<BPlayerFang>().Fang);
        // Starting from 5 diamonds, the win pays 1000, and the total is written to TanXian as well
        // as to Date.
        Assert.Equal(1005, data.Diamond);
        Assert.Equal(new[] { 1, 2, 2, 0 }, new[] { "BI", "GJI", "FYI", "DJ" }.Select(c => Saved("BB", c)));
        Assert.Equal(1005, Saved("TanXian", "Diamond"));
        Assert.True(start.gameObject.activeSelf);
        Assert.False(On(boss.gameObject) || boss.BTime.GetComponent<BoomN>().enabled);

        // This second run is left to time out. Nine 1-second frames leave 1 on the countdown, and
        // the tenth ends the run, refilling the boss and putting the start button back.
        start.BStartt();
        SliderOf(boss.BossHp).value = 5;
        Frames(9, 1f);
        Assert.Equal("1", TextOf(boss.BTimeText));
        Host.Frame(1f);
        Assert.Equal("37000/37000", TextOf(boss.BossHpText));
        Assert.True(start.gameObject.activeSelf);
        Assert.False(On(boss.gameObject) || boss.BTime.GetComponent<BoomN>().enabled);
    }

    [Fact]
    public void EachTurnMissesIsBlockedOrHitsAndACounterCanEndTheRun()
    {
        Data();
        BBoss boss = BigBoss();
        Host.Frame(0.02f);
        SliderOf(boss.BossHp).maxValue = 1000000;
        SliderOf(boss.BossHp).value = 1000000;
        boss.PlayerHurt.GetComponent<BPlayerHurt>().hurt = 400;
        boss.PlayerFang.GetComponent<BPlayerFang>().Fang = 1000;

        float[] taken = new float[60];
        for (int turn = 0; turn < taken.Length; turn++)
        {
            float before = SliderOf(boss.BossHp).value;
            boss.AttackBoss();
            taken[turn] = before - SliderOf(boss.BossHp).value;
        }
        // With 400 attack, each turn takes 0, 100 or 300 from the boss, and over 60 random turns
        // all three occur; 1000 defence keeps the player at 5000.
        Assert.Equal(new float[] { 0, 100, 300 }, taken.Distinct().OrderBy(t => t));
        Assert.Equal(5000, SliderOf(boss.PlayerHp).value);

        boss.PlayerFang.GetComponent<BPlayerFang>().Fang = 0;
        // With one HP, no defence and the start button hidden, a counter ends the run within 500
        // turns; the button comes back and the boss number stays 0.
        SliderOf(boss.PlayerHp).value = 1;
        boss.StartButton.SetActive(false);
        for (int turn = 0; turn < 500 && SliderOf(boss.PlayerHp).value > 0; turn++)
            boss.AttackBoss();
        Assert.Equal(0, SliderOf(boss.PlayerHp).value);
        Assert.True(boss.StartButton.activeSelf);
        Assert.False(On(boss.gameObject));
        Assert.Equal(0, boss.BossNumI);
    }

    [Fact]
    public void TheFifthBossGivesTheSamePlayerHpThroughEveryPath()
    {
        Data();
        BBoss boss = BigBoss();
        boss.BossNumI = 4;
        Host.Frame(0.02f);
        // Boss index 4 gives 27000 player HP on the first frame. The steps below must give the
        // same after a countdown ends and after a win over boss 3.
        Assert.Equal(27000, SliderOf(boss.PlayerHp).maxValue);

        SliderOf(boss.PlayerHp).maxValue = 1;
        boss.BTime.GetComponent<BoomN>().enabled = true;
        Frames(10, 1f);
        Assert.Equal(27000, SliderOf(boss.PlayerHp).maxValue);

        boss.BossNumI = 3;
        boss.PlayerHurt.GetComponent<BPlayerHurt>().hurt = 1000000;
        boss.PlayerFang.GetComponent<BPlayerFang>().Fang = 5000;
        for (int turn = 0; turn < 100 && boss.BossNumI == 3; turn++)
            boss.AttackBoss();
        Assert.Equal(4, boss.BossNumI);
        Assert.Equal(27000, SliderOf(boss.PlayerHp).maxValue);

        // At index 6 a win stops the run without moving on: BI stays 6 in the save and the boss
        // refills to 170000.
        boss.BossNumI = 6;
        boss.PlayerHurt.GetComponent<BPlayerHurt>().hurt = 1000000;
        boss.StartButton.SetActive(false);
        for (int turn = 0; turn < 100 && !boss.StartButton.activeSelf; turn++)
            boss.AttackBoss();
        Assert.Equal(6, Saved("BB", "BI"));
        Assert.Equal("170000/170000", TextOf(boss.BossHpText));
    }

    [Fact]
    public void AttackAndDefencePanelsSpendDiamondsOnLevelsAndGrades()
    {
        Date data = Data(diamond: 200);
        BBoss boss = BigBoss();
        BPlayerHurt attack = boss.PlayerHurt.GetComponent<BPlayerHurt>();
        BPlayerFang defence = boss.PlayerFang.GetComponent<BPlayerFang>();
        Host.Frame(0.02f);
        Assert.Equal("10", TextOf(attack.hurtText));
        Assert.Equal("Next：12", TextOf(attack.DengJiText));
        Assert.Equal("3", TextOf(defence.FangText));

        // The two level-ups cost 20 diamonds between them, 200 down to 180, and raise attack from
        // 10 to 12 and defence from 3 to 4.
        attack.UpHurt();
        defence.UpHurt();
        Assert.Equal(new[] { 1, 45, 12 }, new[] { attack.DengJi, attack.DengJiNeed, attack.hurt });
        Assert.Equal(new[] { 1, 57, 4 }, new[] { defence.FDengJi, defence.FDengJiNeed, defence.Fang });
        Assert.Equal(new[] { "Next：15", "Next：6" }, new[] { TextOf(attack.DengJiText), TextOf(defence.DengJiText) });
        Assert.Equal(180, data.Diamond);
        Assert.Equal(new[] { 1, 45, 1, 57 }, new[] { "DJ", "DJneed", "FDJ", "FDJneed" }.Select(c => Saved("BB", c)));
        Assert.Equal(180, Saved("TanXian", "Diamond"));

        // The two rerolls cost 100 diamonds between them, 180 down to 80. The grade lands at
        // random, so the expected values go through Grade.
        attack.SXHurt();
        defence.SXHurt();
        Assert.Equal(80, data.Diamond);
        Assert.Equal(12 * Grade(attack.ShuX) / 10, attack.hurt);
        Assert.Equal(4 * Grade(defence.FShuX) / 10, defence.Fang);
        Assert.Equal(new[] { attack.ShuX, defence.FShuX }, new[] { "SX", "FSX" }.Select(c => Saved("BB", c)));
        string[] next = { "Next：" + 15 * Grade(attack.ShuX) / 10, "Next：" + 6 * Grade(defence.FShuX) / 10 };
        Assert.Equal(next, new[] { TextOf(attack.DengJiText), TextOf(defence.DengJiText) });

        CloseW stats = Wire<CloseW>("CloseW");
        stats.AllMaxNum = attack.AllMaxNum;
        stats.Gongji = attack.gameObject;
        stats.Fangyu = defence.gameObject;
        stats.BWindow.SetActive(false);
        // OpenB rebuilds attack from the stored values, so zeroing hurt first shows that it is
        // recomputed rather than left as it was.
        int hurt = attack.hurt;
        attack.hurt = 0;
        stats.OpenB();
        Assert.True(stats.BWindow.activeSelf);
        Assert.Equal(hurt, attack.hurt);
        Assert.Equal(hurt.ToString(), TextOf(attack.hurtText));
        Assert.Equal(next, new[] { TextOf(attack.DengJiText), TextOf(defence.DengJiText) });

        // A boss win sets the base to ZongNum 10 x HurtI 2 at level 0: rerolls grade it afresh,
        // and the next level scales it.
        attack.hurt = 20000;
        defence.Fang = 1000;
        for (int turn = 0; turn < 100 && boss.BossNumI == 0; turn++)
            boss.AttackBoss();
        attack.SXHurt();
        attack.SXHurt();
        Assert.Equal(20 * Grade(attack.ShuX) / 10, attack.hurt);
        attack.UpHurt();
        defence.UpHurt();
        Assert.Equal(24 * Grade(attack.ShuX) / 10, attack.hurt);
        // Defence grows in integer steps: 20 / 3 is 6, times 15 is 90, and over 10 is 9.
        Assert.Equal(20 / 3 * 15 / 10, defence.Fang);
    }

    /// <summary>
    /// ShuX 0 gives 30, 1 to 2 gives 20, 3 to 6 gives 15, 7 to 11 gives 13, and above 11 gives 11.
    /// The result is in tenths, so hurt 12 at ShuX 4 becomes 12 × 15 / 10 = 18.
    /// </summary>
    static int Grade(int shuX)
    {
        return shuX == 0 ? 30 : shuX <= 2 ? 20 : shuX <= 6 ? 15 : shuX <= 11 ? 13 : 11;
    }

    [Fact]
    public void ADamagePopupShowsAtNormalSizeAndGoesTwoSecondsLater()
    {
        GameObject popup = Prefab("BTt");
        popup.AddComponent<BTt>();
        // Only the copy is in the scene, so only its BTt runs; its scale of 3 shows whether the
        // script resets it.
        GameObject shown = Object.Instantiate(popup, new Vector3(), Quaternion.identity);
        shown.GetComponent<RectTransform>().localScale = new Vector3(3, 3, 3);

        // Frame counts a delayed destroy down at its start, before scripts run. A two-second delay
        // set during this frame is therefore still unexpired after four half-second frames and
        // falls due on the fifth.
        Host.Frame(0.5f);
        Assert.Equal(1, shown.GetComponent<RectTransform>().localScale.x);
        Frames(3, 0.5f);
        Assert.Equal(1, Copies(popup));
        Host.Frame(0.5f);
        Assert.Equal(0, Copies(popup));
    }
}
