/*
 * Runs SQL against MySQL: EstablishConnection opens a connection from the "POSMySQL" configured
 * string, which callers pass to List to fill a DataTable or to sqlExecute for statements returning
 * no rows.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection objCon = new MySqlConnection(ConfigurationManager.ConnectionStrings["POSMySQL"].ConnectionString);
            // Returned open; the caller owns closing it.
            objCon.Open();
            return objCon;
        }

        public DataTable List(string sql, MySqlConnection objCon)
        {
            DataTable objTable = new DataTable();
            new MySqlDataAdapter(sql, objCon).Fill(objTable);
            return objTable;
        }

        public void sqlExecute(string sql, MySqlConnection objCon)
        {
            new MySqlCommand(sql, objCon).ExecuteNonQuery();
        }
    }
}

namespace POSMySQL.POSTable
{
}
