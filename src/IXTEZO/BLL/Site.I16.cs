using System.Data;

namespace IXTEZO.BLL
{
    public static partial class Site
    {
        /// <summary>The name (column nameColumn) of the row with the ID in a category table; empty when none has it.</summary>
        public static string GetColumnNameByID(DataTable dt, int id, string nameColumn)
        {
            DataRow[] found = dt.Select("[ID]=" + id);
            return found.Length == 0 ? string.Empty : found[0][nameColumn].ToString();
        }
    }
}
