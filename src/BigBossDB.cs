/*
 * Loads saved upgrade and boss progress from the SQLite file Date.db into three scene objects when
 * the scene starts. If no table named BB exists, it creates BB and inserts one default row with
 * find = 1, and the components keep their scene values for that session. Otherwise it runs one
 * query per column, each filtered on find = 1, and copies the results into BPlayerHurt on GJ,
 * BPlayerFang on FY and BBoss on BBoss. The connection is closed once, at the end of Start.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class BigBossDB : MonoBehaviour {

    public GameObject GJ;
    public GameObject FY;
    public GameObject BBoss;


    // Use this for initialization
    void Start () {
        // The file sits under persistentDataPath, so its contents carry over from one run to the
        // next.
        string Path = Application.persistentDataPath + "/Date.db";
        DBHelper db = new DBHelper("URI=file:" + Path);

        int count = 0;
        // Counting sqlite_master rows with type 'table' and name 'BB' gives 1 if the table exists
        // and 0 if not. The column is read back under the name COUNT(*), which is how SQLite
        // labels an aggregate that has no alias.
        SqliteDataReader sq = db.ExecuteQuery("SELECT COUNT(*) FROM sqlite_master where type='table' and name='BB'");
        while (sq.Read())
        {
            count = sq.GetInt32(sq.GetOrdinal("COUNT(*)"));
        }

        if (count == 0)
        {
            db.CreateTable("BB",
                new string[] { "name", "find", "DJ", "DJneed", "SX", "FSX", "FDJ", "FDJneed", "BI", "FYI", "GJI" },
                new string[] { "text", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int" });

            // The values line up with the column list above: find 1, DJ 0, DJneed 10, SX 20, FSX
            // 20, FDJ 0, FDJneed 10, BI 0, FYI 1, GJI 1. Each one is a quoted SQL literal. With SX
            // 20, CloseW later labels attack quality as E at 100%.
            db.InsertInto("BB", new string[] { "'值'", "'1'", "'0'", "'10'", "'20'", "'20'", "'0'", "'10'", "'0'", "'1'", "'1'" });
        }
        else
        {

            SqliteDataReader ss = db.SelectWhere("BB",
                new string[] { "DJ" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            // If several rows have find = 1, the last row read wins; if none do, DengJi keeps its
            // current value. The same holds for every read below.
            while (ss.Read())
            {
                GJ.GetComponent<BPlayerHurt>().DengJi = ss.GetInt32(ss.GetOrdinal("DJ"));
            }


            SqliteDataReader sd = db.SelectWhere("BB",
                new string[] { "DJneed" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sd.Read())
            {
                GJ.GetComponent<BPlayerHurt>().DengJiNeed = sd.GetInt32(sd.GetOrdinal("DJneed"));
            }


            SqliteDataReader st = db.SelectWhere("BB",
                new string[] { "SX" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (st.Read())
            {
                GJ.GetComponent<BPlayerHurt>().ShuX = st.GetInt32(st.GetOrdinal("SX"));
            }


            SqliteDataReader sf = db.SelectWhere("BB",
                new string[] { "FSX" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sf.Read())
            {
                FY.GetComponent<BPlayerFang>().FShuX = sf.GetInt32(sf.GetOrdinal("FSX"));
            }


            SqliteDataReader sg = db.SelectWhere("BB",
                new string[] { "FDJ" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sg.Read())
            {
                FY.GetComponent<BPlayerFang>().FDengJi = sg.GetInt32(sg.GetOrdinal("FDJ"));
            }


            SqliteDataReader sh = db.SelectWhere("BB",
                new string[] { "FDJneed" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sh.Read())
            {
                FY.GetComponent<BPlayerFang>().FDengJiNeed = sh.GetInt32(sh.GetOrdinal("FDJneed"));
            }


            SqliteDataReader sj = db.SelectWhere("BB",
                new string[] { "BI" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sj.Read())
            {
                // BossNumI picks the boss stats and sprite that BoomN applies when its countdown
                // ends.
                BBoss.GetComponent<BBoss>().BossNumI = sj.GetInt32(sj.GetOrdinal("BI"));
            }


            SqliteDataReader sk = db.SelectWhere("BB",
                new string[] { "FYI" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sk.Read())
            {
                FY.GetComponent<BPlayerFang>().FangI = sk.GetInt32(sk.GetOrdinal("FYI"));
            }


            SqliteDataReader sl = db.SelectWhere("BB",
                new string[] { "GJI" },
                new string[] { "find" },
                new string[] { "=" },
                new string[] { "1" });

            while (sl.Read())
            {
                GJ.GetComponent<BPlayerHurt>().HurtI = sl.GetInt32(sl.GetOrdinal("GJI"));
            }
        }
        db.CloseSqlConnection();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
