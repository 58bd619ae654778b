using System.Data;
using System.Reflection;

namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
        /// <summary>The entity as a row of a one-row table, a column per public property.</summary>
        public static DataRow FillDataRow(BlueCrystal.Data.Entity entity)
        {
            DataTable dt = new DataTable();
            foreach (PropertyInfo p in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                System.Type t = System.Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                dt.Columns.Add(p.Name, t);
            }
            DataRow row = dt.NewRow();
            foreach (DataColumn c in dt.Columns)
            {
                object v = entity.GetType().GetProperty(c.ColumnName).GetValue(entity, null);
                row[c] = v ?? System.DBNull.Value;
            }
            dt.Rows.Add(row);
            return row;
        }
    }
}
