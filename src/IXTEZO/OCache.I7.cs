using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO
{
    public static partial class OCache
    {
        /// <summary>会员等级: all member groups in OrderID order (the guest group first).</summary>
        public static DataTable UserGroup
        {
            get { return Get("UserGroup", () => DbSession.Default.From<tbUserGroup>().OrderBy(tbUserGroup._.OrderID.Asc & tbUserGroup._.ID.Asc).ToDataTable()); }
            set { Set("UserGroup", value); }
        }
    }
}
