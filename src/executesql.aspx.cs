/*
 * Provides an admin page that runs SQL typed into a text box. Depending on the "zx" query-string
 * value, it either just executes the SQL or returns the query's rows as an HTML table. All the
 * work happens in the button handler. The handler first checks AdminTools.IsSystem, then removes
 * the words delete and drop, turns line breaks into semicolons, and finally picks the mode. Every
 * permission override returns the same id, and the page has an empty item and table name.
 */
using System;
using System.Data;
using System.Web.UI;
using BlueCrystal.Data;
using System.Text;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;

public class Manager_executesql : AdminPage
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected override string PermissionId
    { get { return "ixtezo"; } }

    protected override string DelPermissionId
    { get { return "ixtezo"; } }

    protected override string UpdatePermissionId
    { get { return "ixtezo"; } }

    protected override string InsertPermissionId
    { get { return "ixtezo"; } }

    protected override string ItemName
    {
        get
        {
            return "";
        }
    }

    protected override string TableName
    {
        get
        {
            return "";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (!AdminTools.IsSystem)
        {
            return;
        }
        // The removal is whole-word and case-insensitive, so "DROP TABLE t" becomes " TABLE t"
        // while "dropped" is left alone. Each CRLF becomes ";" so multi-line input runs as
        // separate statements, but a lone "\n" is not replaced.
        string sql = System.Text.RegularExpressions.Regex.Replace(TextBox1.Text.Trim(), @"\b(delete|drop)\b", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Replace("\r\n", ";");
        string zx = Request.QueryString["zx"];
        if (!string.IsNullOrEmpty(sql))
        {
            // "zx" executes the SQL with no output, "cx" runs it as a query, and any other or
            // missing value does nothing.
            if ("zx".Equals(zx))
            {
                DbSession.Default.Excute(sql);
                return;
            }
            else if ("cx".Equals(zx))
            {
                // This only checks that "select" appears somewhere in the text, even inside a
                // name. Text without it produces no response.
                if (sql.IndexOf("select", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    DataTable ds = DbSession.Default.FromSql(sql).ToDataTable();
                    StringBuilder response = new StringBuilder();
                    response.Append("<table border=1>");
                    // With no rows, only the empty table tags are written, without a header.
                    if (ds.Rows.Count > 0)
                    {
                        DataColumnCollection dc = ds.Columns;
                        response.Append("<tr>");
                        foreach (DataColumn c in dc)
                        {
                            response.AppendFormat("<th>{0}</th>", c.ColumnName);
                        }

                        foreach (DataRow dr in ds.Rows)
                        {
                            response.Append("<tr>");
                            foreach (DataColumn c in dc)
                            {
                                // Null and DBNull values convert to an empty string. The trailing
                                // &nbsp; keeps empty cells visible.
                                response.AppendFormat("<td>{0}</td>", Server.HtmlEncode(Convert.ToString(dr[c.ColumnName])) + "&nbsp;");
                            }
                            response.Append("</tr>");
                        }
                        response.Append("</tr>");
                    }
                    response.Append("</table>");
                    // Clearing drops the page markup, so only the table is sent, and End stops
                    // further page processing.
                    Response.Clear();
                    Response.Write(response.ToString());
                    Response.End();
                }
            }
        }

    }

    #region 属性

    /// <summary>
    /// These hide the base members and cast the context objects to their typed forms.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    { get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }

    protected new ASP.global_asax ApplicationInstance
    { get { return (ASP.global_asax)(Context.ApplicationInstance); } }
    #endregion

}
