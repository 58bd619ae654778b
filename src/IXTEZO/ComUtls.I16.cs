using System.Data;
using System.Text;
using System.Web;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The visitor's address.</summary>
        public static string HostAddress
        {
            get { return HttpContext.Current.Request.UserHostAddress ?? string.Empty; }
        }

        /// <summary>A &lt;select&gt; named name of the table's rows (text column sText, value column sValue), an optional first item with value "".</summary>
        public static string GetSelectHtml(DataTable dt, string name, string sText, string sValue, string selectedvalue, string OptionFirstItem, string cssClass = null)
        {
            StringBuilder html = new StringBuilder();
            html.AppendFormat("<select name=\"{0}\" id=\"{0}\"", HttpUtility.HtmlAttributeEncode(name));
            if (!string.IsNullOrEmpty(cssClass)) html.AppendFormat(" class=\"{0}\"", HttpUtility.HtmlAttributeEncode(cssClass));
            html.Append(">");
            if (!string.IsNullOrEmpty(OptionFirstItem)) html.AppendFormat("<option value=\"\">{0}</option>", HttpUtility.HtmlEncode(OptionFirstItem));
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string value = row[sValue].ToString();
                    html.AppendFormat("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(value), value == selectedvalue ? " selected=\"selected\"" : "", HttpUtility.HtmlEncode(row[sText].ToString()));
                }
            }
            return html.Append("</select>").ToString();
        }

        /// <summary>Fills a ranking list with the numbers from min to max.</summary>
        public static void FillRanking(System.Web.UI.WebControls.DropDownList list, int min, int max)
        {
            list.Items.Clear();
            for (int i = min; i <= max; i++) list.Items.Add(i.ToString());
        }
    }
}
