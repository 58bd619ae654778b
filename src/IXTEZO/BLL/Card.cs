using System;
using System.Data;
using BlueCrystal.Data;

namespace IXTEZO.BLL
{
    /// <summary>优惠券.</summary>
    public static partial class Card
    {
        /// <summary>The value of a coupon: that of the coupon kind (tbCardColumn) whose prefix begins its number, the longest one; 0 when none does.</summary>
        public static decimal GetCartValueByPrefix(string sn)
        {
            decimal value = 0;
            int length = -1;
            foreach (DataRow row in DbSession.Default.FromSql("SELECT [Prefix], [Value] FROM [tbCardColumn]").ToDataTable().Rows)
            {
                string prefix = row["Prefix"].ToString();
                if ((sn ?? string.Empty).StartsWith(prefix, StringComparison.Ordinal) && prefix.Length > length)
                {
                    length = prefix.Length;
                    value = Convert.ToDecimal(row["Value"]);
                }
            }
            return value;
        }
    }
}
