/*
 * An ASP.NET page that shows and edits one row of system settings (company code, company name and
 * system code) kept in a MySQL table. On first load it reads the table, fills the three text boxes
 * from the first row and labels the button "Update", or "Add" when the table is empty. The click
 * handler opens a connection, runs an INSERT or UPDATE built from the escaped text box values, and
 * reports the outcome with a JavaScript alert. The shared connection field is reassigned on each
 * open and closed when the page unloads.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Odbc;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using POSMySQL.POSControl;
using POSMySQL.POSTable;
using System.Security.Cryptography;

public class Setting_system_setting : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Label lbcompanycode;
    protected TextBox tbcompanycode;
    protected Label lbcompanyname;
    protected TextBox tbcompanyname;
    protected Label lbsystemcode;
    protected TextBox tbsystemcode;
    protected Button btnsubmit;
    protected HtmlForm form1;

    /// <summary>
    /// Starts as an unopened connection and is replaced by whatever EstablishConnection returns, so
    /// Page_Unload closes the most recently opened one.
    /// </summary>
    MySql.Data.MySqlClient.MySqlConnection objCon = new MySql.Data.MySqlClient.MySqlConnection();
    CDBUtil objDB = new CDBUtil();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            try
            {
                objCon = objDB.EstablishConnection();
                // The whole table is read, but only row 0 feeds the form; any further rows are
                // ignored.
                DataTable SetupDB = objDB.List("SELECT * FROM ponta_systemsetting;", objCon);
                if(SetupDB.Rows.Count > 0)
                {
                    tbcompanycode.Text = SetupDB.Rows[0]["CompanyCode"].ToString();
                    tbcompanyname.Text = SetupDB.Rows[0]["CompanyName"].ToString();
                    tbsystemcode.Text = SetupDB.Rows[0]["SystemCodeForTextFile"].ToString();
                    btnsubmit.Text = "Update";
                }
                else
                {
                    btnsubmit.Text = "Add";
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here, including a failed query, yet the alert always reports
                // a connection failure.
                Response.Write("<SCRIPT LANGUAGE='JAVASCRIPT'>alert('Database connection failed.')</SCRIPT>");
            }
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Runs at the end of every request, including postbacks where no new connection was
        // opened.
        objCon.Close();
    }

    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        // The button caption chosen in Page_Load decides the branch: "Add" when the table was
        // empty, "Update" when a row existed. Button text persists across the postback in view
        // state, so the mode holds even though Page_Load skips the first-load branch.
        // A successful Add turns the caption to "Update", so a second click rewrites that row.
        if(btnsubmit.Text.Equals("Add"))
        {
            try
            {
                objCon = objDB.EstablishConnection();
                // Each value goes through MySqlHelper.EscapeString before being placed inside
                // single quotes in the SQL text.
                objDB.sqlExecute("INSERT INTO ponta_systemsetting (CompanyCode, CompanyName, SystemCodeForTextFile) VALUES ('"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbcompanycode.Text) + "','"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbcompanyname.Text) + "','"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbsystemcode.Text) + "');", objCon);
                btnsubmit.Text = "Update";
                Response.Write("<SCRIPT LANGUAGE='JAVASCRIPT'>alert('Add data successful.')</SCRIPT>");
            }
            catch (Exception ex)
            {
                Response.Write("<SCRIPT LANGUAGE='JAVASCRIPT'>alert('Add data failed.')</SCRIPT>");
            }
        }
        else if (btnsubmit.Text.Equals("Update"))
        {
            try
            {
                objCon = objDB.EstablishConnection();
                // With no WHERE clause this rewrites every row, which matches the page treating
                // the table as a single settings record.
                objDB.sqlExecute("UPDATE ponta_systemsetting SET CompanyCode='"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbcompanycode.Text) + "', CompanyName='"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbcompanyname.Text) + "', SystemCodeForTextFile='"
                    + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tbsystemcode.Text) + "';", objCon);
                Response.Write("<SCRIPT LANGUAGE='JAVASCRIPT'>alert('Update data successful.')</SCRIPT>");
            }
            catch (Exception ex)
            {
                Response.Write("<SCRIPT LANGUAGE='JAVASCRIPT'>alert('Update data failed.')</SCRIPT>");
            }
        }
    }
}
