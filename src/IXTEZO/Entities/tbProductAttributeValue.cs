// Entity for table tbProductAttributeValue.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbProductAttributeValue : Entity
    {
        public const string Table = "tbProductAttributeValue";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Enable is a stored bool only; nothing in this class skips disabled rows.
        /// </summary>
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// OrderID is a plain int with no uniqueness check, so two values under the same parent may
        /// share an order number.
        /// </summary>
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        /// <summary>
        /// ParentID is an int; nothing here checks that it names an existing row in any table.
        /// </summary>
        public int ParentID { get { return Get<int>("ParentID"); } set { Set("ParentID", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        /// <summary>
        /// SmallPhotoName and SmallPhotoPath are stored separately and this class does not join
        /// them, so callers combine name and path themselves and keep both in step when either
        /// changes.
        /// </summary>
        public string SmallPhotoName { get { return Get<string>("SmallPhotoName"); } set { Set("SmallPhotoName", value); } }
        public string SmallPhotoPath { get { return Get<string>("SmallPhotoPath"); } set { Set("SmallPhotoPath", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Each Field names tbProductAttributeValue as its table, so an ID or Title here stays
        /// distinct from the same-named columns of other entities.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductAttributeValue";
            public static readonly Field All = new Field("*", "tbProductAttributeValue");
            public static readonly Field ID = new Field("ID", "tbProductAttributeValue");
            public static readonly Field Enable = new Field("Enable", "tbProductAttributeValue");
            public static readonly Field InputTime = new Field("InputTime", "tbProductAttributeValue");
            public static readonly Field OrderID = new Field("OrderID", "tbProductAttributeValue");
            public static readonly Field ParentID = new Field("ParentID", "tbProductAttributeValue");
            public static readonly Field ShortDesc = new Field("ShortDesc", "tbProductAttributeValue");
            public static readonly Field SmallPhotoName = new Field("SmallPhotoName", "tbProductAttributeValue");
            public static readonly Field SmallPhotoPath = new Field("SmallPhotoPath", "tbProductAttributeValue");
            public static readonly Field Title = new Field("Title", "tbProductAttributeValue");
        }
    }
}
