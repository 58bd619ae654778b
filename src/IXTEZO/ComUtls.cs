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
    }
}
