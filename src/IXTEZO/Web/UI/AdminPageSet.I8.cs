namespace IXTEZO.Web.UI
{
    public partial class AdminPageSet
    {
        /// <summary>The list's fields with the key column in front when they name it not (the rows' links and ticks need it).</summary>
        protected string WithKey(string fields)
        {
            string key = "[" + PK + "]";
            if (fields == null || fields.Trim().Length == 0 || fields.Trim() == "*" || System.Text.RegularExpressions.Regex.IsMatch(fields, @"(^|[\s,\[.])" + PK + @"($|[\s,\]])", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) return fields;
            return key + "," + fields;
        }
    }
}
