using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Reflection;

namespace IXTEZO
{
    /// <summary>
    /// 通用工具: parsing request text into values, binding and selecting list controls, id lists,
    /// the application cache, and small page helpers.
    /// </summary>
    public static partial class ComUtls
    {
        #region 类型转换
        public static int ParseInt(this string s)
        {
            return ParseInt(s, 0);
        }

        public static int ParseInt(this string s, int defaultValue)
        {
            int v;
            return int.TryParse((s ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static int ParseInt(object o, int defaultValue)
        {
            return o == null || o is DBNull ? defaultValue : ParseInt(o.ToString(), defaultValue);
        }

        public static bool ParseBool(string s, bool defaultValue)
        {
            s = (s ?? string.Empty).Trim();
            if (s == "1") return true;
            if (s == "0") return false;
            bool v;
            return bool.TryParse(s, out v) ? v : defaultValue;
        }

        public static DateTime ParseDateTime(this string s)
        {
            return ParseDateTime(s, DateTime.Now);
        }

        public static DateTime ParseDateTime(this string s, DateTime defaultValue)
        {
            DateTime v;
            return DateTime.TryParse((s ?? string.Empty).Trim(), out v) ? v : defaultValue;
        }

        public static decimal ParseDecimal(string s, decimal defaultValue)
        {
            decimal v;
            return decimal.TryParse((s ?? string.Empty).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static double ParseDouble(string s, double defaultValue)
        {
            double v;
            return double.TryParse((s ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float ParseFloat(string s, float defaultValue)
        {
            float v;
            return float.TryParse((s ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }
        #endregion

        #region 列表控件
        /// <summary>Binds the list to the data (text and value fields), replacing its items.</summary>
        public static void BindDataToDropDownList(DropDownList list, object dataSource, string textField, string valueField)
        {
            BindListControl(dataSource, list, textField, valueField);
        }

        public static void BindListControl(object dataSource, ListControl list, string textField, string valueField)
        {
            list.Items.Clear();
            list.DataSource = dataSource;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }

        /// <summary>Selects the item of the value; a value no item has selects nothing new.</summary>
        public static void SetSelectedItemByValue(this ListControl list, object value)
        {
            ListItem item = list.Items.FindByValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }
        #endregion

        #region 编号列表
        private static readonly Regex IDsRegex = new Regex(@"^\d+(,\d+)*$");
        private static readonly Regex PermissionIDsRegex = new Regex(@"^\d+(-\d+)?(,\d+(-\d+)?)*$");

        /// <summary>Whether the text is a comma list of ids ("3,5,8").</summary>
        public static bool CheckIDsFormat(string ids)
        {
            return !string.IsNullOrEmpty(ids) && IDsRegex.IsMatch(ids);
        }

        /// <summary>Whether the text is a comma list of ids or menu rights "menuID-code" ("3-1,3-2,5").</summary>
        public static bool CheckIDSFormat(string ids)
        {
            return !string.IsNullOrEmpty(ids) && PermissionIDsRegex.IsMatch(ids);
        }

        /// <summary>The menu ids of a comma list of rights "menuID-code": "3-1,3-2,5-1" gives "3,3,5".
        /// Parts that are not of that form are left out.</summary>
        public static string GetSystemIDs(string permissionIDs)
        {
            List<string> ids = new List<string>();
            foreach (string item in (permissionIDs ?? string.Empty).Split(','))
            {
                string id = item.Split('-')[0].Trim();
                int n;
                if (id.Length > 0 && int.TryParse(id, out n)) ids.Add(n.ToString());
            }
            return string.Join(",", ids);
        }

        /// <summary>The distinct, non-empty items, in their first order.</summary>
        public static string[] GetArrDistinct(string[] items)
        {
            List<string> result = new List<string>();
            foreach (string item in items ?? new string[0])
            {
                if (!string.IsNullOrEmpty(item) && !result.Contains(item)) result.Add(item);
            }
            return result.ToArray();
        }

        /// <summary>
        /// The fields as a SELECT list after the list's own [ID],[Enable],[InputTime],[OrderID],
        /// those of them the fields' table has ("[ID],[Enable],[A],[B]"); none gives "*".
        /// </summary>
        public static string GetFields(params Field[] fields)
        {
            if (fields == null || fields.Length == 0) return "*";
            List<string> names = new List<string>();
            Type entity = typeof(IXTEZO.Entities.tbGlobal).Assembly.GetType("IXTEZO.Entities." + fields[0].TableName);
            foreach (string column in new[] { "ID", "Enable", "InputTime", "OrderID" })
                if (entity != null && entity.GetProperty(column) != null) names.Add("[" + column + "]");
            foreach (Field f in fields)
                if (!names.Contains("[" + f.Name + "]")) names.Add("[" + f.Name + "]");
            return string.Join(",", names);
        }
        #endregion

        #region 缓存
        public static object GetCache(string key)
        {
            return HttpRuntime.Cache[key];
        }

        public static void AddCache(string key, object value)
        {
            AddCache(key, value, DateTime.Now.AddHours(1));
        }

        public static void AddCache(string key, object value, DateTime absoluteExpiration)
        {
            if (value == null)
                HttpRuntime.Cache.Remove(key);
            else
                HttpRuntime.Cache.Insert(key, value, null, absoluteExpiration, Cache.NoSlidingExpiration);
        }

        public static void RemoveCache(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
        #endregion

        public static string GetAppWebConfig(string key)
        {
            return NVEngine.Tools.NewTools.GetAppWebConfig(key);
        }

        /// <summary>Adds to the page's head a refresh to the url after delay seconds.</summary>
        public static void AddRefreshMeta(Page page, int delay, string url)
        {
            HtmlMeta meta = new HtmlMeta();
            meta.HttpEquiv = "refresh";
            meta.Content = delay + ";url=" + url;
            if (page.Header != null)
                page.Header.Controls.Add(meta);
            else
                page.ClientScript.RegisterStartupScript(page.GetType(), "refresh",
                    string.Format("setTimeout(function(){{location.href='{0}';}},{1});", HttpUtility.JavaScriptStringEncode(url), delay * 1000), true);
        }

        public static string FormatDateTime(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The SQL condition of a page's list: each entry's key is "Field,type,skipvalue,operator"
        /// (type int, char or fixed), its value the operand. An entry whose value equals its skip
        /// value adds nothing; char values are quoted, fixed ones (e.g. GETDATE()) written as given.
        /// The conditions are joined with AND.
        /// </summary>
        public static string GetSQLWhere(SortedList conditions)
        {
            List<string> parts = new List<string>();
            foreach (DictionaryEntry entry in conditions)
            {
                string[] key = entry.Key.ToString().Split(',');
                string value = entry.Value == null ? string.Empty : entry.Value.ToString();
                if (key.Length < 4 || value == key[2])
                {
                    continue;
                }
                string operand;
                switch (key[1].ToLower())
                {
                    case "int":
                        operand = ParseInt(value, 0).ToString();
                        break;
                    case "fixed":
                        operand = value;
                        break;
                    default:
                        operand = "'" + (key[3].ToLower() == "like" ? "%" + value + "%" : value).Replace("'", "''") + "'";
                        break;
                }
                parts.Add(string.Format("[{0}] {1} {2}", key[0], key[3], operand));
            }
            return string.Join(" AND ", parts);
        }

        public static void BindDataToDropDownList(DropDownList list, DataView source, string textField, string valueField)
        {
            list.DataSource = source;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }

        /// <summary>
        /// Sends a mail through the SMTP server of the site's settings (OConfig.SMTP), trying up to
        /// times times. On failure the errors are kept in HttpContext.Items["error"] (Exception[]).
        /// </summary>
        public static bool SendMail(string to, string subject, string body, bool isHtml, int times)
        {
            List<Exception> errors = new List<Exception>();
            for (int i = 0; i < Math.Max(1, times); i++)
            {
                try
                {
                    using (MailMessage mail = new MailMessage())
                    {
                        string sender = OConfig.SMTP.Sender;
                        mail.From = new MailAddress(sender, OConfig.SMTP.DisplayName, Encoding.UTF8);
                        mail.To.Add(to);
                        mail.Subject = subject;
                        mail.SubjectEncoding = Encoding.UTF8;
                        mail.Body = body;
                        mail.BodyEncoding = Encoding.UTF8;
                        mail.IsBodyHtml = isHtml;
                        using (SmtpClient client = new SmtpClient(OConfig.SMTP.Server, OConfig.SMTP.Port))
                        {
                            if (OConfig.SMTP.Username.Length > 0)
                            {
                                client.Credentials = new NetworkCredential(OConfig.SMTP.Username, OConfig.SMTP.Password);
                            }
                            client.Send(mail);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }
            if (HttpContext.Current != null)
            {
                HttpContext.Current.Items["error"] = errors.ToArray();
            }
            return false;
        }

        /// <summary>GetSQLWhere over the admin list's conditions (AdminPageSet.SLSQLWhere).</summary>
        public static string GetSQLWhere(SortedList<string, object> conditions)
        {
            return GetSQLWhere(new SortedList(conditions));
        }

        /// <summary>string.Format with this text as the format.</summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>The lines of a text (one photo path a line), empty lines left out.</summary>
        public static string[] SplitByEnter(string text)
        {
            return (text ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The bracketed names of the fields joined by commas, with DISTINCT in front when distinct is true.</summary>
        public static string GetFields(bool distinct, params Field[] fields)
        {
            return (distinct ? "DISTINCT " : string.Empty) + GetFields(fields);
        }

        /// <summary>
        /// Calls the public static method of the type named typeName (its name or full name, in any
        /// loaded assembly) with the arguments; null when no such type or method is there.
        /// </summary>
        public static object InvokeMethod(string typeName, string methodName, params object[] args)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
            MethodInfo method = type == null ? null : type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, args.Select(a => a.GetType()).ToArray(), null);
            return method == null ? null : method.Invoke(null, args);
        }

        /// <summary>Sends a mail through the site's SMTP account, trying once.</summary>
        public static bool SendMail(string to, string subject, string body, bool isHtml)
        {
            return SendMail(to, subject, body, isHtml, 1);
        }

        /// <summary>The names of the fonts installed on this machine.</summary>
        public static System.Collections.Generic.List<string> GetInstalledFonts()
        {
            using (System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection())
            {
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(fonts.Families, f => f.Name));
            }
        }

        public static int ParseInt(object o)
        {
            return ParseInt(o, 0);
        }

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

        /// <summary>True when the text is one or more e-mail addresses (separated by , or ;).</summary>
        public static bool CheckBatchEmail(string emails)
        {
            string[] list = (emails ?? string.Empty).Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string e in list)
            {
                if (!Regex.IsMatch(e.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")) return false;
            }
            return list.Length > 0;
        }

        /// <summary>The template with each {key} tag replaced by its value.</summary>
        public static string ReplaceTag(string template, Dictionary<string, string> tags)
        {
            string text = template ?? string.Empty;
            foreach (KeyValuePair<string, string> tag in tags)
            {
                text = text.Replace("{" + tag.Key + "}", tag.Value);
            }
            return text;
        }
    }
}
