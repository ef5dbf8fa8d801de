/*
 * Tests for explore mode and the shared screens: the boss fight, saving and loading through the
 * Date.db file, upgrades, reward cards, the shop, achievements, sound, balance labels and
 * navigation. Most facts wire components with GameTest helpers, call the handler a button would
 * call, and check fields, UI text and rows read back with Saved. StartedBossFight instead starts
 * from the loaded scene, where tapping the slime and one frame bring up the Boss. Barrack gives a
 * fixed upgrade that several facts reuse.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ExploreTests : GameTest
{
    /// <summary>
    /// Enters the fight through the scene, so Date and the other objects are the scene's own. The
    /// Boss and its button are enabled by hand after the frame.
    /// </summary>
    static Boss StartedBossFight()
    {
        Program.TapSlime();
        Host.Frame(0.02f);
        Boss boss = GameObject.Find("Boss").GetComponent<Boss>();
        boss.enabled = true;
        boss.GetComponent<Button>().enabled = true;
        return boss;
    }

    /// <summary>
    /// A barrack at level 10 costing 500, with a noGod prefab so a refused purchase can be counted.
    /// </summary>
    static Barrack Barrack()
    {
        Barrack barrack = Wire<Barrack>("Barrack");
        barrack.Barracki = 10;
        barrack.NeedGod = 500;
        barrack.noGod = Prefab("noGod");
        return barrack;
    }

    [Fact]
    public void DateMakesTheSaveOnAFirstRunAndLoadsItOnTheNext()
    {
        // The live Date shows 800 gold while the first-run save holds 300 in TanXian.God, and
        // CJ.JBI starts at 1.
        Date date = Data(god: 800, diamond: 30);
        Assert.Equal(800, date.God);
        Assert.Equal(300, Saved("TanXian", "God"));
        Assert.Equal(1, Saved("CJ", "JBI"));

        // This purchase leaves a barrack cost of 550 in YDAll, which the reload must pick up.
        Barrack().Up();
        // The rows are edited directly in the database, and the connection is closed before the
        // reload so the scene reads fresh values.
        DBHelper db = new DBHelper("URI=file:" + Application.persistentDataPath + "/Date.db");
        db.UpdateInto("TanXian", new[] { "God", "Diamond", "BossNumI", "BossXX" }, new[] { "700", "9", "4", "2" }, "find", "1");
        db.UpdateInto("TZ", new[] { "TZMaxNum" }, new[] { "12" }, "find", "1");
        db.UpdateInto("CJ", new[] { "Audio" }, new[] { "1" }, "find", "1");
        db.CloseSqlConnection();

        // After reloading and tapping in, every value comes back from the file. Gold is 700,
        // attack 10 from the barrack, defence 0 and diamonds 9. Stage is 4, xx 2 and barrack cost
        // 550, the best challenge is 12 and mui.i is 1.
        SceneManager.LoadScene("");
        Program.TapSlime();
        Host.Frame(0.02f);
        date = GameObject.Find("Data").GetComponent<Date>();
        Assert.Equal(new[] { 700, 10, 0, 9 }, new[] { date.God, date.Hurt, date.Defense, date.Diamond });
        Assert.Equal(4, date.Boss.GetComponent<Boss>().NumberI);
        Assert.Equal(2, date.Boss.GetComponent<Boss>().xingxing.GetComponent<xingxing>().xx);
        Assert.Equal(550, date.Barrack.GetComponent<Barrack>().NeedGod);
        Assert.Equal(12, date.TBoss.GetComponent<TBoss>().BossMaxNum);
        Assert.Equal(1, date.mui.GetComponent<mui>().i);
    }

    [Fact]
    public void TappingTheBossFellsItScalesTheNextAndSavesTheKill()
    {
        Boss boss = StartedBossFight();
        Date data = GameObject.Find("Data").GetComponent<Date>();
        data.Defense = 10;
        // Five one-second frames stay short of the 15-second boss timer.
        Frames(5, 1f);

        // One tap takes 25 off the 500 bar and pays 10 gold, taking 300 to 310.
        boss.MinusBlood();
        Assert.Equal(475, SliderOf(boss.BloodSlider).value);
        Assert.Equal(310, data.God);
        // Tapping until the boss disables itself clears stage 1: stage 2, damage 40, BossFang 1, a
        // 1000 boss bar, player max 200 and the timer back at 15. Gold ends at 1500 and diamonds
        // at 2, the object is hidden, and all of it is saved, including Awatd 1.
        while (boss.enabled)
            boss.MinusBlood();

        Assert.Equal(2, boss.NumberI);
        Assert.Equal(40, boss.BossHurt);
        Assert.Equal(1, boss.BossFang);
        Assert.Equal(1000, SliderOf(boss.BloodSlider).value);
        Assert.Equal(200, SliderOf(boss.playerSlider).value);
        Assert.Equal(15f, boss.LostTime);
        Assert.Equal(1500, data.God);
        Assert.Equal(2, data.Diamond);
        Assert.False(On(boss.gameObject));
        Assert.Equal(1500, Saved("TanXian", "God"));
        Assert.Equal(2, Saved("TanXian", "Diamond"));
        Assert.Equal(1000, Saved("TanXian", "BossBloodMax"));
        Assert.Equal(2, Saved("TanXian", "BossNumI"));
        Assert.Equal(200, Saved("TanXian", "HP"));
        Assert.Equal(1, Saved("TanXian", "Awatd"));
    }

    [Fact]
    public void ALossOnTheKillingTapCostsALifeAndRefillsTheBoss()
    {
        Boss boss = StartedBossFight();
        // The player bar is at 0 and the boss at 10, so the tap that would kill it counts as a
        // loss.
        SliderOf(boss.playerSlider).value = 0;
        SliderOf(boss.BloodSlider).value = 10;

        // The loss leaves xx at 2 (also saved), keeps stage 1 and refills both bars. Gold becomes
        // 300 + 10 + 500 = 810, both live and saved, and the boss is disabled.
        boss.MinusBlood();

        Assert.Equal(2, boss.xingxing.GetComponent<xingxing>().xx);
        Assert.Equal(2, Saved("TanXian", "BossXX"));
        Assert.Equal(1, boss.NumberI);
        Assert.Equal(500, SliderOf(boss.BloodSlider).value);
        Assert.Equal(100, SliderOf(boss.playerSlider).value);
        Assert.Equal(300 + 10 + 500, GameObject.Find("Data").GetComponent<Date>().God);
        Assert.Equal(810, Saved("TanXian", "God"));
        Assert.False(boss.enabled);
    }

    [Fact]
    public void TheBossTimerLeavesThePlayerAtOneHpEveryFifteenSeconds()
    {
        Boss boss = StartedBossFight();
        // After fourteen one-second frames HP is still full and TimeText shows 1. The fifteenth
        // frame drops HP to 1, shows 1/100 and restarts the timer at 15.
        Frames(14, 1f);
        Assert.Equal(100, SliderOf(boss.playerSlider).value);
        Assert.Equal("1", TextOf(boss.TimeText));

        Host.Frame(1f);
        Assert.Equal(1, SliderOf(boss.playerSlider).value);
        Assert.Equal("1/100", TextOf(boss.HpText));
        Assert.Equal(15f, boss.LostTime);
    }

    [Fact]
    public void OutOfLivesResetsTheRunButKeepsDiamondsAndTheBestBoss()
    {
        Boss boss = StartedBossFight();
        Date data = GameObject.Find("Data").GetComponent<Date>();
        // Inflated values are set so the reset below can be told apart from the starting state.
        data.God = 5000;
        data.Hurt = 99;
        data.Diamond = 40;
        boss.NumberI = 6;
        boss.MaxNum = 7;
        BossOut reset = Wire<BossOut>("BossOut");
        reset.xingxing = boss.xingxing;
        reset.TheBoss = boss.gameObject;
        reset.BossBlood = boss.BloodSlider;
        reset.HpBlood = boss.playerSlider;
        reset.Bj = boss.Bj;
        reset.shengshiText.AddComponent<TimeText>().i = 4;
        reset.All = Objects("All", 5);
        reset.All[0].AddComponent<Barrack>().Barracki = 30;
        reset.All[1].AddComponent<Barn>();
        reset.All[2].AddComponent<Weapon>();
        reset.All[3].AddComponent<Armor>();
        reset.All[4].AddComponent<Train>().NeedGod = 900;
        reset.AllText = Objects("AllText", 5);
        reset.AllneedMoneyText = Objects("AllneedMoneyText", 5);

        // With xx at 1, IfXXzero leaves gold at 5000; it resets only at 0.
        boss.xingxing.GetComponent<xingxing>().xx = 1;
        reset.IfXXzero();
        Assert.Equal(5000, data.God);

        // At 0 the run resets. Gold goes to 300, attack to 25, xx to 3, barrack level to 10, the
        // barrack and train costs to 500 and 300, stage to 1 and boss damage to 10. The boss bar
        // returns to 500, player max to 100, the boss is switched off and the TimeText count is
        // cleared. The 40 diamonds are kept and also saved as JiuI, and best stage 7 is saved as
        // MaxNumI.
        boss.xingxing.GetComponent<xingxing>().xx = 0;
        reset.IfXXzero();
        Assert.Equal(300, data.God);
        Assert.Equal(25, data.Hurt);
        Assert.Equal(3, boss.xingxing.GetComponent<xingxing>().xx);
        Assert.Equal(10, reset.All[0].GetComponent<Barrack>().Barracki);
        Assert.Equal(300, reset.All[4].GetComponent<Train>().NeedGod);
        Assert.Equal("500", TextOf(reset.AllneedMoneyText[0]));
        Assert.Equal(1, boss.NumberI);
        Assert.Equal(10, boss.BossHurt);
        Assert.Equal(500, SliderOf(boss.BloodSlider).value);
        Assert.Equal(100, SliderOf(boss.playerSlider).maxValue);
        Assert.False(boss.enabled);
        Assert.Equal(0, reset.shengshiText.GetComponent<TimeText>().i);
        Assert.Equal(300, Saved("TanXian", "God"));
        Assert.Equal(40, Saved("TanXian", "Diamond"));
        Assert.Equal(40, Saved("TanXian", "JiuI"));
        Assert.Equal(7, Saved("TanXian", "MaxNumI"));
        Assert.Equal(500, Saved("YDAll", "BarrackNeed"));
    }

    [Fact]
    public void BarrackUpgradeBuysAttackAndSavesIt()
    {
        Date data = Data(god: 600);
        Barrack barrack = Barrack();

        // 600 gold buys the 500 upgrade, leaving 100, attack 10 and level 12. The new cost of 550
        // is shown and saved along with level, attack and gold.
        barrack.Up();
        Assert.Equal(100, data.God);
        Assert.Equal(10, data.Hurt);
        Assert.Equal(12, barrack.Barracki);
        Assert.Equal("550", TextOf(barrack.NeedMoney));
        Assert.Equal(550, Saved("YDAll", "BarrackNeed"));
        Assert.Equal(12, Saved("YDAll", "Barrack"));
        Assert.Equal(10, Saved("TanXian", "Hurt"));
        Assert.Equal(100, Saved("TanXian", "God"));

        // 100 gold is short of 550, so one noGod copy appears and gold and level stay the same.
        barrack.Up();
        Assert.Equal(1, Copies(barrack.noGod));
        Assert.Equal(100, data.God);
        Assert.Equal(12, barrack.Barracki);
    }

    [Fact]
    public void BarnUpgradeBuysMaxHpHealsAndSavesIt()
    {
        Date data = Data(god: 350);
        // SHPText is only created by name and never assigned to the barn; the test reads it back
        // with GameObject.Find.
        Ui("SHPText");
        Barn barn = Wire<Barn>("Barn");
        barn.NeedGod = 300;
        barn.noGod = Prefab("noGod");
        barn.HpSlider = Slider("HpSlider", 100);
        SliderOf(barn.HpSlider).value = 30;

        // 350 gold pays 300, leaving 50. Max HP goes to 200 and the bar refills from 30 to 200,
        // the label reads 200/200, and the next cost is 400. All of it is saved.
        barn.Up();
        Assert.Equal(50, data.God);
        Assert.Equal(200, SliderOf(barn.HpSlider).value);
        Assert.Equal("200/200", TextOf(GameObject.Find("SHPText")));
        Assert.Equal("HP+200", TextOf(barn.hurd));
        Assert.Equal(400, Saved("YDAll", "BarnNeed"));
        Assert.Equal(200, Saved("YDAll", "Barn"));
        Assert.Equal(200, Saved("TanXian", "HP"));
        Assert.Equal(50, Saved("TanXian", "God"));

        // With 50 gold against 400, the second call makes one noGod copy and the cost stays at
        // 400.
        barn.Up();
        Assert.Equal(1, Copies(barn.noGod));
        Assert.Equal(400, barn.NeedGod);
    }

    [Fact]
    public void RewardCardsPayTheChosenCardThenResetAndHide()
    {
        Date data = Data();
        Awards awards = Wire<Awards>("Awards");
        // awards.i is 3, and below the expected prize is read from label 3.
        awards.i = 3;
        awards.AText.AddComponent<TimeText>().i = 1;
        awards.NumberText.GetComponent<Text>().text = "Number:";
        awards.TextY = Objects("TextY", 12);
        awards.ButtonY = Objects("ButtonY", 12);
        awards.PitchX = Objects("PitchX", 12);
        awards.SliderX = Slider("SliderX", 100);
        awards.SliderX.SetActive(false);
        AwardsSlider countdown = awards.SliderX.AddComponent<AwardsSlider>();
        countdown.ButtonY = awards.ButtonY;
        countdown.ButtonX = awards.ButtonX;
        awards.ButtonX.SetActive(false);

        // OnChoose deals twelve labels: seven Attack +1, two God +500, and one each of Attack +5,
        // defense +5 and raward +5. The expected bonus is picked from whichever label landed at
        // index 3, because the test does not fix where each card lands.
        awards.OnChoose();
        string[] labels = awards.TextY.Select(TextOf).ToArray();
        Assert.Equal(7, labels.Count(l => l == "Attack\n+1"));
        Assert.Equal(2, labels.Count(l => l == "God\n+500"));
        Assert.Equal(new[] { "Attack\n+5", "defense\n+5", "raward\n+5" }, labels.Where(l => l.EndsWith("+5")).OrderBy(l => l));
        int[] won = { data.Hurt, data.God, data.Defense, data.Diamond };
        // Each label maps to the single stat it raises, in the order attack, gold, defence,
        // diamonds.
        int[] bonus = labels[3] == "Attack\n+1" ? new[] { 1, 0, 0, 0 } : labels[3] == "God\n+500" ? new[] { 0, 500, 0, 0 }
            : labels[3] == "Attack\n+5" ? new[] { 5, 0, 0, 0 } : labels[3] == "defense\n+5" ? new[] { 0, 0, 5, 0 } : new[] { 0, 0, 0, 5 };
        Assert.Equal(bonus, won);
        // Choosing also clears the AText count, saves Awatd 0 with the new attack, and shows
        // touming.
        Assert.Equal(0, awards.AText.GetComponent<TimeText>().i);
        Assert.Equal(0, Saved("TanXian", "Awatd"));
        Assert.Equal(data.Hurt, Saved("TanXian", "Hurt"));
        Assert.True(awards.touming.activeSelf);

        // A second OnChoose pays nothing more.
        awards.OnChoose();
        Assert.Equal(won, new[] { data.Hurt, data.God, data.Defense, data.Diamond });

        // Nineteen 0.02-second frames keep the cards up. The twentieth hides every ButtonY, shows
        // ButtonX, hides the countdown slider and returns it to 100.
        Frames(19, 0.02f);
        Assert.True(awards.ButtonY[11].activeSelf);
        Host.Frame(0.02f);
        Assert.DoesNotContain(awards.ButtonY, b => b.activeSelf);
        Assert.True(awards.ButtonX.activeSelf);
        Assert.False(awards.SliderX.activeSelf);
        Assert.Equal(100, SliderOf(awards.SliderX).value);

        // SureButtondown shows every card again, hides PitchX and touming, and closes the reward
        // object.
        awards.SureButtondown();
        Assert.True(awards.ButtonY.All(b => b.activeSelf));
        Assert.DoesNotContain(awards.PitchX, p => p.activeSelf);
        Assert.False(awards.touming.activeSelf);
        Assert.False(awards.gameObject.activeSelf);
    }

    [Fact]
    public void TheShopSellsGoldSiegeCoinsAndStarsForTwentyDiamonds()
    {
        Date data = Data(diamond: 60);
        God coins = Ui("CbGOD").AddComponent<God>();
        TheBuy shop = Wire<TheBuy>("Shop");
        shop.tangxianjb = data.gameObject;
        shop.gongchengjb = coins.gameObject;
        shop.xinxin.AddComponent<xingxing>().xx = 2;
        shop.boss.AddComponent<Boss>().NumberI = 12;

        // At stage 12 the gold offer reads +2400.
        shop.OpenBuy();
        Assert.True(shop.BuyWindow.activeSelf);
        Assert.Equal("+2400", TextOf(shop.bossJbText));
        // Each of the three purchases costs 20 diamonds, taking 60 to 0. They give 2400 gold,
        // CbGod 1000, and xx from 2 to 3, and each value is saved.
        shop.buyTanxian();
        shop.buyGongcheng();
        shop.buyXinxin();
        Assert.Equal(2400, data.God);
        Assert.Equal(1000, coins.CbGod);
        Assert.Equal(3, shop.xinxin.GetComponent<xingxing>().xx);
        Assert.Equal(0, data.Diamond);
        Assert.Equal(2400, Saved("TanXian", "God"));
        Assert.Equal(0, Saved("TanXian", "Diamond"));
        Assert.Equal(3, Saved("TanXian", "BossXX"));
        Assert.Equal(1000, Saved("GC", "GcGod"));
        shop.closeBuy();
        Assert.False(shop.BuyWindow.activeSelf);
    }

    [Fact]
    public void ShortOfGoldOrDiamondsBuysNothing()
    {
        Date data = Data(god: 100, diamond: 9);
        TheBuy shop = Wire<TheBuy>("Shop");
        shop.tangxianjb = data.gameObject;
        shop.NoGod = Prefab("NoGod");
        shop.xinxin.AddComponent<xingxing>().xx = 3;
        BPlayerHurt attack = Wire<BPlayerHurt>("Gongji");
        attack.DengJiNeed = 20;
        HFHP heal = Wire<HFHP>("HF");
        heal.playerSlider = Slider("playerSlider", 100);
        SliderOf(heal.playerSlider).value = 5;

        // With 100 gold and 9 diamonds, the gold buy and the xx buy each make one NoGod copy. The
        // attack upgrade leaves DengJi at 0 and the diamond heal leaves the bar at 5.
        shop.buyTanxian();
        shop.buyXinxin();
        attack.UpHurt();
        heal.UpHpD();
        Barrack().Up();
        Assert.Equal(2, Copies(shop.NoGod));
        Assert.Equal(0, attack.DengJi);
        Assert.Equal(5, SliderOf(heal.playerSlider).value);

        // At 20 diamonds with xx already 3, buyXinxin changes nothing and shows no notice. The
        // save still holds the first-run 300 gold.
        data.Diamond = 20;
        shop.buyXinxin();
        Assert.Equal(2, Copies(shop.NoGod));
        Assert.Equal(new[] { 100, 20, 3 }, new[] { data.God, data.Diamond, shop.xinxin.GetComponent<xingxing>().xx });
        Assert.Equal(300, Saved("TanXian", "God"));
    }

    [Fact]
    public void AchievementsShowClaimAndSaveTheTrophyLevel()
    {
        Date data = Data();
        TheHonorss honors = Wire<TheHonorss>("Honors");
        honors.TxNum.AddComponent<Boss>().MaxNum = 5;
        honors.TzNum.AddComponent<TBoss>().BossMaxNum = 3;
        honors.GcNum.AddComponent<BloodSlider>().MaxNum = 12;
        honors.TxNum.GetComponent<Boss>().enabled = honors.TzNum.GetComponent<TBoss>().enabled = false;
        // JbI starts at 1 so the move to 3 on opening can be seen.
        honors.JbI = 1;

        // OpenT shows the window. Explore best 5 turns TXButton on, while challenge best 3 leaves
        // TZButton off and greyed at 0.6. ZongButton is turned on. JbAll becomes 1470, JbI goes to
        // 3 and is saved, and JbNum shows 2.
        honors.OpenT();
        Assert.True(honors.TheHonorWindow.activeSelf);
        Assert.True(On(honors.TXButton));
        Assert.False(On(honors.TZButton));
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f), honors.TZButton.GetComponent<Image>().color);
        Assert.True(On(honors.ZongButton));
        Assert.Equal("5/5               10          ", TextOf(honors.TX_cjText));
        Assert.Equal(1470, honors.JbAll);
        Assert.Equal(3, honors.JbI);
        Assert.Equal("2", TextOf(honors.JbNum));
        Assert.Equal(3, Saved("CJ", "JBI"));

        // The three claims pay 10, 10 and 30 diamonds and save their counters. TXButton goes off
        // after its claim, while GCButton stays on.
        honors.TxGet();
        honors.GcGet();
        honors.ZongGet();
        Assert.Equal(10 + 10 + 30, data.Diamond);
        Assert.False(On(honors.TXButton));
        Assert.True(On(honors.GCButton));
        Assert.Equal(1, Saved("CJ", "TXI"));
        Assert.Equal(1, Saved("CJ", "GCI"));
        Assert.Equal(1, Saved("CJ", "ZI"));
        Assert.Equal(50, Saved("TanXian", "Diamond"));
        // With the challenge best raised to 5, TzGet pays 10 more and saves TZI 1.
        honors.TzNum.GetComponent<TBoss>().BossMaxNum = 5;
        honors.TzGet();
        Assert.Equal(60, data.Diamond);
        Assert.Equal(1, Saved("CJ", "TZI"));

        honors.OpenJiangBei();
        Assert.True(honors.JbWindow.activeSelf);
        Assert.Equal("\n1470\n\n4284", TextOf(honors.JbYmText));
        honors.CloseJb();
        honors.CloseT();
        Assert.False(honors.JbWindow.activeSelf || honors.TheHonorWindow.activeSelf);

        // ZongNum is summed on the next frame from the three bests: 9 + 5 + 12.
        honors.TxNum.GetComponent<Boss>().MaxNum = 9;
        Host.Frame(0.02f);
        Assert.Equal(9 + 5 + 12, honors.ZongNum);

        // From counter 19 each claim reaches 20, and Zong goes from 7 to 8. The next OpenT then
        // leaves TXButton and ZongButton off.
        honors.TxI = honors.TzI = honors.GcI = 19;
        honors.ZongI = 7;
        honors.TxGet();
        honors.TzGet();
        honors.GcGet();
        honors.ZongGet();
        honors.OpenT();
        Assert.Equal(new[] { 20, 20, 20, 8 }, new[] { "TXI", "TZI", "GCI", "ZI" }.Select(c => Saved("CJ", c)));
        Assert.False(On(honors.TXButton) || On(honors.ZongButton));
    }

    [Fact]
    public void TheSoundToggleFlipsAllSevenSourcesAndSavesIt()
    {
        Data();
        mui sound = Wire<mui>("mui");
        sound.aui = Objects("aui", 7);
        // With i set to 1, the first frame disables all seven AudioSources and shows the second
        // sprite.
        sound.i = 1;
        Host.Frame(0.02f);
        Assert.DoesNotContain(sound.aui, a => a.GetComponent<AudioSource>().enabled);
        Assert.Same(sound.twospr[1], sound.sss.overrideSprite);

        // Each mmm call flips all seven sources and the sprite, and saves Audio as 0 and then 1.
        sound.mmm();
        Assert.True(sound.aui.All(a => a.GetComponent<AudioSource>().enabled));
        Assert.Same(sound.twospr[0], sound.sss.overrideSprite);
        Assert.Equal(0, Saved("CJ", "Audio"));
        sound.mmm();
        Assert.DoesNotContain(sound.aui, a => a.GetComponent<AudioSource>().enabled);
        Assert.Equal(1, Saved("CJ", "Audio"));
    }

    [Fact]
    public void BalanceLabelsShowTheirValuesEveryFrame()
    {
        Date data = Data(god: 120, diamond: 7);
        God coins = Ui("CbGOD").AddComponent<God>();
        jinbi both = Ui("jinbi").AddComponent<jinbi>();
        both.tanxianjb = coins.gameObject;
        zhuanshi gems = Ui("zhuanshi").AddComponent<zhuanshi>();
        ZSText gemsToo = Ui("ZSText").AddComponent<ZSText>();
        TimeText count = Ui("TimeText").AddComponent<TimeText>();
        TText mirror = Ui("TText").AddComponent<TText>();
        mirror.TimeText = count.gameObject;
        HText h = Ui("HText").AddComponent<HText>();
        TData tdata = Wire<TData>("TData");

        coins.CbGod = 50;
        count.i = 4;
        h.H = 3;
        tdata.God = 9;
        tdata.Hurt = 2;
        tdata.Defense = 1;
        // One frame writes every label from its source.
        Host.Frame(0.02f);

        Assert.Equal("7", TextOf(gems.gameObject));
        Assert.Equal("7", TextOf(gemsToo.gameObject));
        Assert.Equal("探险金币：120\n攻城金币：50", TextOf(both.gameObject));
        Assert.Equal("50", TextOf(coins.gameObject));
        Assert.Equal("4", TextOf(count.gameObject));
        Assert.Equal("4", TextOf(mirror.gameObject));
        Assert.Equal("3H", TextOf(h.gameObject));
        Assert.Equal(new[] { "9", "2(A)", "1(D)" }, new[] { TextOf(tdata.GodText), TextOf(tdata.HurtText), TextOf(tdata.DefenseText) });

        // The gems label follows a changed Diamond on the very next frame.
        data.Diamond = 8;
        Host.Frame(0.02f);
        Assert.Equal("8", TextOf(gems.gameObject));
    }

    [Fact]
    public void NavigationButtonsShowAndHideTheirScreens()
    {
        GoToMain go = Wire<GoToMain>("GoToMain");
        go.gotoM();
        Assert.False(go.StartS.activeSelf);
        go.gotoS();
        Assert.True(go.StartS.activeSelf);
        go.gotoall();
        Assert.False(go.M.activeSelf);
        go.M.SetActive(true);
        go.StartS.SetActive(false);
        go.gotogongcheng();
        Assert.True(go.StartS.activeSelf && !go.M.activeSelf);
        // gotogongcheng shows StartS, hides M and sets tcbboss to one of the first seven cbboss
        // sprites.
        Assert.Contains(go.tcbboss.overrideSprite, go.cbboss.Take(7));

        CloseAward award = Wire<CloseAward>("CloseAward");
        // CloseA and OpenA hide and show the same Award object.
        award.CloseA();
        Assert.False(award.Award.activeSelf);
        award.OpenA();
        Assert.True(award.Award.activeSelf);

        // The castle window starts hidden so OpenIt can be seen to show it.
        OpenChengbao castle = Wire<OpenChengbao>("OpenChengbao");
        castle.chengbaoWindow.SetActive(false);
        castle.OpenIt();
        Assert.True(castle.chengbaoWindow.activeSelf);

        CloseW stats = Wire<CloseW>("CloseW");
        stats.CloseB();
        Assert.False(stats.BWindow.activeSelf);
    }
}
