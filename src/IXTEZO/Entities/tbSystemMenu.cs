// Entity for table tbSystemMenu.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbSystemMenu row. Each property forwards to the base Entity
    /// Get&lt;T&gt;/Set under its column name, and [Serializable] requires the base type to be
    /// serializable as well for instances to be copied by runtime formatters.
    /// </summary>
    [Serializable]
    public class tbSystemMenu : Entity
    {
        /// <summary>
        /// Table, _.TableName and nineteen Field constructors repeat this string. All of them must
        /// change together if the table is renamed.
        /// </summary>
        public const string Table = "tbSystemMenu";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string CssClass { get { return Get<string>("CssClass"); } set { Set("CssClass", value); } }
        /// <summary>
        /// DelPermission, InsertPermission, UpdatePermission and Permission are four separate int
        /// columns. Setting one leaves the others unchanged, and no range is enforced, so negative
        /// values pass straight through to Set.
        /// </summary>
        public int DelPermission { get { return Get<int>("DelPermission"); } set { Set("DelPermission", value); } }
        /// <summary>
        /// Enable is read as a bool through Get&lt;bool&gt;, unlike the int permission columns
        /// around it.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int InsertPermission { get { return Get<int>("InsertPermission"); } set { Set("InsertPermission", value); } }
        public string ModelType { get { return Get<string>("ModelType"); } set { Set("ModelType", value); } }
        public string OpenMethod { get { return Get<string>("OpenMethod"); } set { Set("OpenMethod", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID and AuthorityID are plain ints with no existence check in this class.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public int Permission { get { return Get<int>("Permission"); } set { Set("Permission", value); } }
        public string PhotoName { get { return Get<string>("PhotoName"); } set { Set("PhotoName", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public int UpdatePermission { get { return Get<int>("UpdatePermission"); } set { Set("UpdatePermission", value); } }
        public string URL { get { return Get<string>("URL"); } set { Set("URL", value); } }
        /// <summary>
        /// AuthorityID and PhotoPath sit after URL rather than in alphabetical order. The matching
        /// Fields in _ follow the same order, and since every lookup is by key string, declaration
        /// order has no effect.
        /// </summary>
        public int AuthorityID { get { return Get<int>("AuthorityID"); } set { Set("AuthorityID", value); } }
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }

        /// <summary>
        /// Static descriptors for tbSystemMenu, created once on first use of the nested class and
        /// shared by all callers. All carries "*", and every other name must equal its property's
        /// key.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbSystemMenu";
            public static readonly Field All = new Field("*", "tbSystemMenu");
            public static readonly Field ID = new Field("ID", "tbSystemMenu");
            public static readonly Field CssClass = new Field("CssClass", "tbSystemMenu");
            public static readonly Field DelPermission = new Field("DelPermission", "tbSystemMenu");
            public static readonly Field Enable = new Field("Enable", "tbSystemMenu");
            public static readonly Field InputTime = new Field("InputTime", "tbSystemMenu");
            public static readonly Field InsertPermission = new Field("InsertPermission", "tbSystemMenu");
            public static readonly Field ModelType = new Field("ModelType", "tbSystemMenu");
            public static readonly Field OpenMethod = new Field("OpenMethod", "tbSystemMenu");
            public static readonly Field OrderID = new Field("OrderID", "tbSystemMenu");
            public static readonly Field ParentID = new Field("ParentID", "tbSystemMenu");
            public static readonly Field Permission = new Field("Permission", "tbSystemMenu");
            public static readonly Field PhotoName = new Field("PhotoName", "tbSystemMenu");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbSystemMenu");
            public static readonly Field Title = new Field("Title", "tbSystemMenu");
            public static readonly Field UpdatePermission = new Field("UpdatePermission", "tbSystemMenu");
            public static readonly Field URL = new Field("URL", "tbSystemMenu");
            public static readonly Field AuthorityID = new Field("AuthorityID", "tbSystemMenu");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbSystemMenu");
        }
    }
}
