using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The value of name in a query-shaped string "a=1&amp;b=2", empty when it is missing.</summary>
        public static string QueryString(string data, string name)
        {
            foreach (string pair in (data ?? string.Empty).Split('&'))
            {
                int i = pair.IndexOf('=');
                if (i > 0 && pair.Substring(0, i).Equals(name, System.StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Substring(i + 1);
                }
            }
            return string.Empty;
        }

        /// <summary>Line breaks as &lt;br /&gt;.</summary>
        public static string ShiftEnterToBr(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        /// <summary>Whether the text is an e-mail address.</summary>
        public static bool CheckEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[\w\-\.\+]+@[\w\-]+(\.[\w\-]+)+$");
        }

        /// <summary>The rows as &lt;option&gt;s (text column sText, value column sValue), the first item and the selected value optional.</summary>
        public static string GetSelectHtml(DataTable dt, string sText, string sValue, string selectedvalue, string OptionFirstItem, string cssClass)
        {
            StringBuilder html = new StringBuilder();
            if (!string.IsNullOrEmpty(OptionFirstItem))
            {
                html.AppendFormat("<option value=\"\">{0}</option>", OptionFirstItem);
            }
            foreach (DataRow row in dt.Rows)
            {
                string value = row[sValue].ToString();
                html.AppendFormat("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(value),
                    value == selectedvalue ? " selected=\"selected\"" : string.Empty, HttpUtility.HtmlEncode(row[sText].ToString()));
            }
            return html.ToString();
        }
    }
}
