// Entity for table tbProductDetailExtend.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Row object for tbProductDetailExtend. Each property keeps its value in the inherited Entity
    /// store under a string key, and [Serializable] lets .NET serializers accept instances of this
    /// type.
    /// </summary>
    [Serializable]
    public class tbProductDetailExtend : Entity
    {
        /// <summary>
        /// A const is copied into every assembly that reads it when that assembly compiles, so
        /// changing it means rebuilding those callers. It must also stay equal to _.TableName and
        /// to the table argument passed to each Field below.
        /// </summary>
        public const string Table = "tbProductDetailExtend";

        /// <summary>
        /// The getter and setter use the column name as the key. It must match the name given to
        /// the matching Field in _, or queries built from _ and values read here would refer to
        /// different columns.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public int ProductID { get { return Get<int>("ProductID"); } set { Set("ProductID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static holder of column descriptors. Its readonly fields are built once, when the class
        /// is first used, and are then shared by every caller.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbProductDetailExtend";
            public static readonly Field All = new Field("*", "tbProductDetailExtend");
            public static readonly Field ID = new Field("ID", "tbProductDetailExtend");
            public static readonly Field Content = new Field("Content", "tbProductDetailExtend");
            public static readonly Field InputTime = new Field("InputTime", "tbProductDetailExtend");
            public static readonly Field OrderID = new Field("OrderID", "tbProductDetailExtend");
            public static readonly Field ProductID = new Field("ProductID", "tbProductDetailExtend");
            public static readonly Field Title = new Field("Title", "tbProductDetailExtend");
        }
    }
}
