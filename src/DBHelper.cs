/*
 * Each instance opens one SQLite connection in its constructor and keeps it until
 * CloseSqlConnection. The builders join table, column and operator names straight into the SQL
 * text and bind each value in order as @p0, @p1 and so on, so the column, operator and value
 * arrays must line up by index. InsertInto and Delete strip single quotes from their values first,
 * while SelectWhere and UpdateInto bind values exactly as they come. Readers returned by
 * ExecuteQuery and SelectWhere are handed back for the caller to read.
 */
using Mono.Data.Sqlite;

/// <summary>
/// The SQLite helper every save and load goes through. Values are bound as parameters; table,
/// column and operator names come from the callers as written.
/// </summary>
public class DBHelper {

	private SqliteConnection dbConnection;

	public DBHelper(string connectionString){
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}

	public SqliteDataReader ExecuteQuery(string queryString){
		return Command(queryString, new string[0]).ExecuteReader();
	}

	public void CreateTable(string name, string[] col, string[] colType){
		// col[0] is read without a check, so an empty column array throws before any SQL runs.
		string query = "CREATE TABLE " + name + " (" + col[0] + " " + colType[0];
		for(int i = 1; i < col.Length; i++){
			query += ", " + col[i] + " " + colType[i];
		}
		Command(query + ")", new string[0]).ExecuteNonQuery();
	}

	/// <summary>
	/// The values come as SQL string literals ("'1'"); what stands between the quotes is stored.
	/// </summary>
	public void InsertInto(string tableName, string[] values){
		string query = "INSERT INTO " + tableName + " VALUES (@p0";
		for(int i = 1; i < values.Length; i++){
			query += ", @p" + i;
		}
		// A value such as "'10'" binds as the text 10; in a column declared int, SQLite's integer
		// affinity stores it as the number 10.
		Command(query + ")", Unquote(values)).ExecuteNonQuery();
	}

	public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values){
		string query = "SELECT " + string.Join(", ", items) + " FROM " + tableName + " WHERE " + col[0] + " " + operation[0] + " @p0";
		for(int i = 1; i < col.Length; i++){
			query += " AND " + col[i] + " " + operation[i] + " @p" + i;
		}
		return Command(query, values).ExecuteReader();
	}

	public void UpdateInto(string tableName, string[] cols, string[] colsvalues, string selectkey, string selectvalue){
		string query = "UPDATE " + tableName + " SET " + cols[0] + " = @p0";
		for(int i = 1; i < cols.Length; i++){
			query += ", " + cols[i] + " = @p" + i;
		}
		// The WHERE value is bound last: with cols A and B, the values go to @p0 and @p1 and
		// selectvalue to @p2.
		string[] values = new string[colsvalues.Length + 1];
		colsvalues.CopyTo(values, 0);
		values[colsvalues.Length] = selectvalue;
		Command(query + " WHERE " + selectkey + " = @p" + colsvalues.Length, values).ExecuteNonQuery();
	}

	public void Delete(string tableName, string[] cols, string[] colsvalues){
		string query = "DELETE FROM " + tableName + " WHERE " + cols[0] + " = @p0";
		for(int i = 1; i < cols.Length; i++){
			query += " AND " + cols[i] + " = @p" + i;
		}
		Command(query, Unquote(colsvalues)).ExecuteNonQuery();
	}

	public void CloseSqlConnection(){
		dbConnection.Close();
	}

	private SqliteCommand Command(string query, string[] values){
		SqliteCommand dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = query;
		for(int i = 0; i < values.Length; i++){
			dbCommand.Parameters.AddWithValue("@p" + i, values[i]);
		}
		return dbCommand;
	}

	private static string[] Unquote(string[] values){
		string[] text = new string[values.Length];
		for(int i = 0; i < values.Length; i++){
			text[i] = values[i].Trim('\'');
		}
		return text;
	}
}
