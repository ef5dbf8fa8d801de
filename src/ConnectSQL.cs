/*
 * On start, opens a SQL Server connection to the ConnectTest database on the local server, fills a
 * DataSet with table1 through a SqlDataAdapter, and prints the first row's first column.
 */
using UnityEngine;
using System.Data.SqlClient;
using System.Data;


public class ConnectSQL : MonoBehaviour {

    private SqlConnection con;
    private SqlDataAdapter sda;

    // Use this for initialization
    void Start () {
        string strConn = "server=.;database=ConnectTest;uid=sa;pwd=<password>";
        con = new SqlConnection(strConn);
        con.Open();

        string sql = "select * from table1";
        sda = new SqlDataAdapter(sql, con);
        DataSet ds = new DataSet();
        sda.Fill(ds, "table1");
        print(ds.Tables[0].Rows[0][0]);
    }
}
