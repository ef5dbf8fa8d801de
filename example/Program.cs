// The start: plays the host's part through the stand-in engine. It sets up the language scene,
// presses English, builds the explore boss fight for "TapSlime" and, from the saved boss, taps until
// it falls, spending gold at the barracks before each fight. When the last life goes, BossOut resets
// the game on the same tap.
using System;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Drives the game by hand in two stages: first the language scene, then the scene TapSlime
    /// builds. Each tap calls the same methods the buttons' clicks call. The loop stops as soon as
    /// the boss number moves off the value loaded at start, and the closing lines print the state
    /// and the TanXian rows in Date.db.
    /// </summary>
    static void Main()
    {
        // LoadScene clears every object and runs the entry registered under its name, so this key
        // must match the name the picker loads; a name with no entry leaves an empty scene.
        Host.Scenes["TapSlime"] = TapSlime;
        StartLanguag picker = new GameObject("StartLanguag").AddComponent<StartLanguag>();
        picker.SSS = new GameObject("SSS");
        picker.SSS.SetActive(false);
        // Frame calls Start only for scripts on active objects in the scene, so the picker gets
        // its Start here, before GotoE is called on it.
        Host.Frame(0.02f);
        picker.GotoE();
        Console.WriteLine("Language: " + Language.LanguageService.Instance.Language.Name);

        // This is the new scene's first frame. Data was built first, so Date.Start runs before any
        // later object's Start, and the save has been loaded or seeded by the time the boss is
        // read below.
        Host.Frame(0.02f);
        Boss boss = GameObject.Find("Boss").GetComponent<Boss>();
        Date data = GameObject.Find("Data").GetComponent<Date>();
        Barrack barrack = data.Barrack.GetComponent<Barrack>();
        // first is the boss number after Date.Start; the loop below runs until a kill changes it.
        int first = boss.NumberI;
        int taps = 0;
        while (boss.NumberI == first)
        {
            if (!boss.enabled)
            {
                // The loop ends only once God drops below NeedGod, so each Up must lower God or
                // raise NeedGod. On a first run God is 300 and NeedGod 500, so nothing is bought.
                while (data.God >= barrack.NeedGod)
                    barrack.Up();
                // The start button's click, as the scene wires it.
                boss.enabled = true;
                boss.GetComponent<Button>().enabled = true;
            }
            // A boss left disabled through earlier frames gets its one Start call on this frame,
            // then Update, before the tap.
            Host.Frame(0.02f);
            // The boss button's click, as the scene wires it.
            boss.MinusBlood();
            boss.GetComponent<BossOut>().IfXXzero();
            taps++;
        }

        Console.WriteLine("Taps: " + taps + ", lives: " + boss.xingxing.GetComponent<xingxing>().xx + ", attack: " + data.Hurt);
        Console.WriteLine("Gold: " + data.God + ", diamonds: " + data.Diamond + ", boss: " + first + " -> " + boss.NumberI);
        // Reading persistentDataPath creates the folder if it is missing; the file is the same one
        // Date.Start opened.
        DBHelper db = new DBHelper("URI=file:" + Application.persistentDataPath + "/Date.db");
        // Prints each row as name=value pairs over every column; the seeding inserts one TanXian
        // row.
        SqliteDataReader row = db.ExecuteQuery("SELECT * FROM TanXian");
        while (row.Read())
            Console.WriteLine("TanXian: " + string.Join(", ", Enumerable.Range(0, row.FieldCount).Select(i => row.GetName(i) + "=" + row.GetValue(i))));
        db.CloseSqlConnection();
    }

    /// <summary>
    /// The explore boss fight as the scene wires it, with blank sprites for the art.
    /// </summary>
    public static void TapSlime()
    {
        // Data is made first so its Date script comes first in the host's object list. Frame
        // starts scripts in that order, so Date.Start loads the save into the objects wired below
        // before their own Start runs.
        GameObject data = new GameObject("Data");
        data.AddComponent<AudioSource>();
        Date date = data.AddComponent<Date>();
        // 300 gold and 25 attack equal the TanXian seed. A first run, which only creates the
        // tables, therefore starts from the same values a later load of that seed would set.
        date.God = 300;
        date.Hurt = 25;
        new GameObject("ButtonAudion").AddComponent<AudioSource>();
        new GameObject("LostAudion").AddComponent<AudioSource>();

        TData tdata = new GameObject("TData").AddComponent<TData>();
        tdata.GodText = UiText("TGodText");
        tdata.DefenseText = UiText("TDefenseText");
        tdata.HurtText = UiText("THurtText");

        Boss boss = new GameObject("Boss").AddComponent<Boss>();
        boss.gameObject.AddComponent<AudioSource>();
        // The boss script and its button start off; the fight begins only when the start click
        // turns them on, as Main does.
        boss.gameObject.AddComponent<Button>().enabled = false;
        boss.enabled = false;
        boss.TheBoss = boss.gameObject.AddComponent<Image>();
        boss.spr = Blank(18);
        boss.BossTransform = boss.OnMain = boss.transform;
        boss.OnBoss = boss.gameObject;
        // Prefab objects are taken off the scene list, so Find misses them and Frame never runs
        // their scripts, only those of copies made with Instantiate.
        boss.MinusBD = Host.Prefab("MinusBD");
        boss.Onhurt = Host.Prefab("Onhurt");
        boss.OnhurtT = Host.Prefab("OnhurtT");
        boss.BeAttack = Host.Prefab("BeAttack");
        boss.canup = Host.Prefab("canup");
        boss.lost = Host.Prefab("lost");
        boss.lost.AddComponent<Text>();
        // The full values 500 and 100 match the seeded BossBloodMax and HP.
        boss.BloodSlider = UiSlider("BloodSlider", 500);
        boss.playerSlider = UiSlider("playerSlider", 100);
        boss.BloodText = UiText("BloodText");
        boss.Numb = UiText("Numb");
        boss.HpText = UiText("HpText");
        boss.BossExplain = UiText("BossExplain");
        boss.TimeText = UiText("TimeText");
        boss.QianghuaText = UiText("QianghuaText");
        boss.QianghuaText.GetComponent<Text>().text = "Remember to strengthen!";
        boss.AwatdText = UiText("AwatdText");
        boss.AwatdText.AddComponent<TimeText>();
        boss.touming = new GameObject("touming");
        boss.Kaishibutton = new GameObject("Kaishibutton");
        boss.buyb = new GameObject("buyb");
        boss.shengshi = new GameObject("shengshi");
        boss.xingxing = new GameObject("xingxing");
        boss.xingxing.AddComponent<xingxing>().xx = 3;
        boss.TheBossNum = new GameObject("TheBossNum");
        boss.TheBossNum.AddComponent<StartHurt>();

        boss.Bj = new GameObject("Bj");
        boss.Bj.AddComponent<Image>();
        theBJ bj = boss.Bj.AddComponent<theBJ>();
        bj.BJspr = Blank(6);
        bj.TBoss = new GameObject("TBoss");
        bj.TBoss.AddComponent<TBoss>().enabled = false;

        Barrack barrack = new GameObject("Barrack").AddComponent<Barrack>();
        barrack.NeedMoney = UiText("NeedMoney");
        barrack.hurd = UiText("hurd");
        barrack.canUp = Host.Prefab("canUp");
        barrack.TheTransform = barrack.transform;
        // 10 and 500 match the YDAll seed for Barrack and BarrackNeed.
        barrack.Barracki = 10;
        barrack.NeedGod = 500;

        date.Boss = boss.gameObject;
        date.TBoss = bj.TBoss;
        date.Barrack = barrack.gameObject;
        // These objects are inactive, yet a later run's Date.Start still sets their fields, since
        // GetComponent does not check whether an object is active.
        date.Barn = Unopened<Barn>("Barn");
        date.BloodSlider = Unopened<BloodSlider>("BloodSliderCB");
        date.timeSlider = Unopened<timeSlider>("timeSlider");
        date.CbGOD = Unopened<God>("CbGOD");
        date.mui = Unopened<mui>("mui");
        date.TheHonorss = Unopened<TheHonorss>("TheHonorss");

        BossOut bossOut = boss.gameObject.AddComponent<BossOut>();
        bossOut.xingxing = boss.xingxing;
        bossOut.BossText = boss.BossExplain;
        bossOut.shengshiText = boss.AwatdText;
        bossOut.TheBoss = boss.gameObject;
        bossOut.Boss = boss.TheBoss;
        bossOut.BossSpr = boss.spr[0];
        bossOut.BossBlood = boss.BloodSlider;
        bossOut.BossBloodText = boss.BloodText;
        bossOut.BossBloodNum = boss.Numb;
        bossOut.HpBlood = boss.playerSlider;
        bossOut.HpBloodText = boss.HpText;
        bossOut.StartButton = boss.Kaishibutton;
        bossOut.touming = boss.touming;
        bossOut.Bj = boss.Bj;
        // The three arrays are parallel by index, one entry per building in the order Barrack,
        // Barn, Weapon, Armor, Train, the same order as the YDAll column pairs.
        bossOut.All = new[] { barrack.gameObject, date.Barn, Unopened<Weapon>("Weapon"), Unopened<Armor>("Armor"), Unopened<Train>("Train") };
        bossOut.AllText = new[] { barrack.hurd, UiText("BarnText"), UiText("WeaponText"), UiText("ArmorText"), UiText("TrainText") };
        bossOut.AllneedMoneyText = new[] { barrack.NeedMoney, UiText("BarnNeed"), UiText("WeaponNeed"), UiText("ArmorNeed"), UiText("TrainNeed") };
    }

    /// <summary>
    /// A script on a screen that the start does not open: Date fills it, but it does not run.
    /// </summary>
    static GameObject Unopened<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<T>();
        // Frame, Find and FindGameObjectsWithTag all skip inactive objects.
        obj.SetActive(false);
        return obj;
    }

    static GameObject UiText(string name)
    {
        return new GameObject(name).AddComponent<Text>().gameObject;
    }

    static GameObject UiSlider(string name, float full)
    {
        Slider slider = new GameObject(name).AddComponent<Slider>();
        // maxValue goes first because value is clamped to the current range, whose default maximum
        // is 1; setting value first would leave it at 1 instead of full.
        slider.maxValue = full;
        slider.value = full;
        return slider.gameObject;
    }

    public static Sprite[] Blank(int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
    }
}
