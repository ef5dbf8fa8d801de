// Stands in for SQL Server, which can't be had here: the database named in the connection string is
// the SQLite file <database>.db in the folder SQLSERVER_DATA_DIR names (else the current folder),
// opened through Mono.Data.Sqlite. Only the members ConnectSQL calls.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal readonly SqliteConnection connection;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string folder = Environment.GetEnvironmentVariable("SQLSERVER_DATA_DIR") ?? ".";
            connection = new SqliteConnection("URI=file:" + Path.Combine(folder, builder["database"] + ".db"));
        }

        public void Open()
        {
            connection.Open();
        }
    }

    public class SqlDataAdapter
    {
        readonly SqliteDataAdapter adapter;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            adapter = new SqliteDataAdapter(selectCommandText, selectConnection.connection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return adapter.Fill(dataSet, srcTable);
        }
    }
}
