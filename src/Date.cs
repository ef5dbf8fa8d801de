/*
 * Opens Date.db in the persistent data folder and looks up the TanXian table in sqlite_master to
 * tell a first run from a later one. On a first run it creates five tables, each with one row
 * keyed find = 1, and loads nothing, so the fields keep the values the scene gave them. On a later
 * run it reads the find = 1 row of each table into its own four fields and into scripts reached
 * through the GameObject fields. The connection is closed before Start returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;

/// <summary>
/// The "Data" object's gold, defence, attack and diamonds. A first run creates Date.db's tables with
/// their starting rows; a later run loads every saved value back, these four and those of the
/// objects below, into the fields they are saved from. The scene starts Data first.
/// </summary>
public class Date : MonoBehaviour {

	public int God;
	public int Defense;
	public int Hurt;
	public int Diamond;

	/// <summary>
	/// Each of these must carry the script it is read through below, else a later run's load throws
	/// on the first field it sets there.
	/// </summary>
	public GameObject Boss;
	public GameObject Barrack;
	public GameObject Barn;
	public GameObject BloodSlider;
	public GameObject timeSlider;
	public GameObject CbGOD;
	public GameObject TBoss;
	public GameObject mui;
	public GameObject TheHonorss;

	void Start () {
		string Path = Application.persistentDataPath + "/Date.db";
		DBHelper db = new DBHelper("URI=file:" + Path);

		int count = 0;
		// Builds SELECT COUNT(*) FROM sqlite_master WHERE type = @p0 AND name = @p1 with 'table'
		// and 'TanXian', which gives 1 once the table exists and 0 before.
		SqliteDataReader sq = db.SelectWhere("sqlite_master",
			new string[] { "COUNT(*)" },
			new string[] { "type", "name" },
			new string[] { "=", "=" },
			new string[] { "table", "TanXian" });
		while (sq.Read())
		{
			count = sq.GetInt32(sq.GetOrdinal("COUNT(*)"));
		}

		// The rows are the ones BossOut writes back on a reset, in the same column order.
		if (count == 0)
		{
			// Only TanXian is looked up, so the five tables are taken to exist together, as this
			// branch creates them all in one pass.
			db.CreateTable("YDAll",
				new string[] { "name", "find", "Barrack", "BarrackNeed", "Barn", "BarnNeed", "Weapon", "WeaponNeed", "Armor", "ArmorNeed", "Train", "TrainNeed" },
				new string[] { "text", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int" });
			// Twelve values for twelve columns; InsertInto strips the quotes, the name column
			// keeps its text and the rest are stored as integers.
			db.InsertInto("YDAll", new string[] { "'值'","'1'","'10'", "'500'", "'100'", "'300'", "'5'", "'300'","'5'","'200'","'3'","'300'"});

			db.CreateTable("TanXian",
				new string[] { "name", "find", "God", "Defense", "Hurt", "Diamond", "Awatd", "BossBloodMax", "BossNumI", "BossHurtSSS", "BossFangSSS", "BossXX", "HP", "JiuI", "MaxNumI", "Other" },
				new string[] { "text", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int" });
			db.InsertInto("TanXian", new string[] { "'值'","'1'", "'300'", "'0'", "'25'", "'0'", "'0'", "'500'", "'1'", "'10'","'0'", "'3'","'100'","'0'","'1'","'0'" });

			db.CreateTable("GC",
				new string[] { "name", "find", "CBNumI", "MaxNumI", "CBtimeLostI", "GcGod" },
				new string[] { "text", "int", "int", "int", "int", "int" });
			db.InsertInto("GC", new string[] { "'值'", "'1'", "'1'", "'1'", "'0'", "'0'" });

			db.CreateTable("TZ",
				new string[] { "name", "find", "TZMaxNum" },
				new string[] { "text", "int", "int" });
			db.InsertInto("TZ", new string[] { "'值'", "'1'", "'1'" });

			db.CreateTable("CJ",
				new string[] { "name", "find", "Audio", "JBI", "TXI", "TZI", "GCI", "ZI" },
				new string[] { "text", "int", "int", "int", "int", "int", "int", "int" });
			db.InsertInto("CJ", new string[] { "'值'", "'1'", "'0'", "'1'", "'0'", "'0'", "'0'", "'0'" });
		}
		else
		{
			// Every later load selects by find = 1, the key each seeded row carries.
			SqliteDataReader ss = db.SelectWhere("TanXian",
				new string[] { "God", "Defense", "Hurt", "Diamond", "Awatd", "BossBloodMax", "BossNumI", "BossHurtSSS", "BossFangSSS", "BossXX", "HP", "MaxNumI" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			// If more than one row matched, the last one read would win, since each pass
			// overwrites the same fields.
			while (ss.Read())
			{
				God = ss.GetInt32(ss.GetOrdinal("God"));
				Defense = ss.GetInt32(ss.GetOrdinal("Defense"));
				Hurt = ss.GetInt32(ss.GetOrdinal("Hurt"));
				Diamond = ss.GetInt32(ss.GetOrdinal("Diamond"));
				Boss.GetComponent<Boss>().NumberI = ss.GetInt32(ss.GetOrdinal("BossNumI"));
				Boss.GetComponent<Boss>().MaxNum = ss.GetInt32(ss.GetOrdinal("MaxNumI"));
				Boss.GetComponent<Boss>().BossHurt = ss.GetInt32(ss.GetOrdinal("BossHurtSSS"));
				Boss.GetComponent<Boss>().BossFang = ss.GetInt32(ss.GetOrdinal("BossFangSSS"));
				// Both bars start full at their saved maximums.
				Boss.GetComponent<Boss>().BloodSlider.GetComponent<Slider>().maxValue = ss.GetInt32(ss.GetOrdinal("BossBloodMax"));
				// value is set after maxValue because the slider clamps value to the range in
				// force at the moment it is set.
				Boss.GetComponent<Boss>().BloodSlider.GetComponent<Slider>().value = Boss.GetComponent<Boss>().BloodSlider.GetComponent<Slider>().maxValue;
				Boss.GetComponent<Boss>().playerSlider.GetComponent<Slider>().maxValue = ss.GetInt32(ss.GetOrdinal("HP"));
				Boss.GetComponent<Boss>().playerSlider.GetComponent<Slider>().value = Boss.GetComponent<Boss>().playerSlider.GetComponent<Slider>().maxValue;
				Boss.GetComponent<Boss>().xingxing.GetComponent<xingxing>().xx = ss.GetInt32(ss.GetOrdinal("BossXX"));
				// Awatd goes to the TimeText script on the boss's AwatdText object.
				Boss.GetComponent<Boss>().AwatdText.GetComponent<TimeText>().i = ss.GetInt32(ss.GetOrdinal("Awatd"));
			}

			SqliteDataReader sy = db.SelectWhere("YDAll",
				new string[] { "Barrack", "BarrackNeed", "Barn", "BarnNeed" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			while (sy.Read())
			{
				// YDAll holds ten building columns, but this select reads only the Barrack and
				// Barn pairs.
				Barrack.GetComponent<Barrack>().Barracki = sy.GetInt32(sy.GetOrdinal("Barrack"));
				Barrack.GetComponent<Barrack>().NeedGod = sy.GetInt32(sy.GetOrdinal("BarrackNeed"));
				Barn.GetComponent<Barn>().Barni = sy.GetInt32(sy.GetOrdinal("Barn"));
				Barn.GetComponent<Barn>().NeedGod = sy.GetInt32(sy.GetOrdinal("BarnNeed"));
			}

			SqliteDataReader sg = db.SelectWhere("GC",
				new string[] { "CBNumI", "MaxNumI", "CBtimeLostI", "GcGod" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			while (sg.Read())
			{
				// GC's MaxNumI goes to the BloodSlider script; TanXian's column of the same name
				// went to Boss.MaxNum.
				BloodSlider.GetComponent<BloodSlider>().i = sg.GetInt32(sg.GetOrdinal("CBNumI"));
				BloodSlider.GetComponent<BloodSlider>().MaxNum = sg.GetInt32(sg.GetOrdinal("MaxNumI"));
				timeSlider.GetComponent<timeSlider>().timeLostI = sg.GetInt32(sg.GetOrdinal("CBtimeLostI"));
				CbGOD.GetComponent<God>().CbGod = sg.GetInt32(sg.GetOrdinal("GcGod"));
			}

			SqliteDataReader st = db.SelectWhere("TZ",
				new string[] { "TZMaxNum" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			while (st.Read())
			{
				TBoss.GetComponent<TBoss>().BossMaxNum = st.GetInt32(st.GetOrdinal("TZMaxNum"));
			}

			SqliteDataReader sc = db.SelectWhere("CJ",
				new string[] { "Audio", "JBI", "TXI", "TZI", "GCI", "ZI" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			while (sc.Read())
			{
				mui.GetComponent<mui>().i = sc.GetInt32(sc.GetOrdinal("Audio"));
				TheHonorss.GetComponent<TheHonorss>().JbI = sc.GetInt32(sc.GetOrdinal("JBI"));
				TheHonorss.GetComponent<TheHonorss>().TxI = sc.GetInt32(sc.GetOrdinal("TXI"));
				TheHonorss.GetComponent<TheHonorss>().TzI = sc.GetInt32(sc.GetOrdinal("TZI"));
				TheHonorss.GetComponent<TheHonorss>().GcI = sc.GetInt32(sc.GetOrdinal("GCI"));
				TheHonorss.GetComponent<TheHonorss>().ZongI = sc.GetInt32(sc.GetOrdinal("ZI"));
			}
		}
		db.CloseSqlConnection();
	}
}
