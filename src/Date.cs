using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// The "Data" object's gold, defence, attack and diamonds. A first run creates Date.db's tables with
/// their starting rows; a later run loads the four values back from TanXian.
/// </summary>
public class Date : MonoBehaviour {

	public int God;
	public int Defense;
	public int Hurt;
	public int Diamond;

	void Start () {
		string Path = Application.persistentDataPath + "/Date.db";
		DBHelper db = new DBHelper("URI=file:" + Path);

		int count = 0;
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
			db.CreateTable("YDAll",
				new string[] { "name", "find", "Barrack", "BarrackNeed", "Barn", "BarnNeed", "Weapon", "WeaponNeed", "Armor", "ArmorNeed", "Train", "TrainNeed" },
				new string[] { "text", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int" });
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
			SqliteDataReader ss = db.SelectWhere("TanXian",
				new string[] { "God", "Defense", "Hurt", "Diamond" },
				new string[] { "find" },
				new string[] { "=" },
				new string[] { "1" });

			while (ss.Read())
			{
				God = ss.GetInt32(ss.GetOrdinal("God"));
				Defense = ss.GetInt32(ss.GetOrdinal("Defense"));
				Hurt = ss.GetInt32(ss.GetOrdinal("Hurt"));
				Diamond = ss.GetInt32(ss.GetOrdinal("Diamond"));
			}
		}
		db.CloseSqlConnection();
	}
}
