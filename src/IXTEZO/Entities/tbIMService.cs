// Entity for table tbIMService.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbIMService : Entity
    {
        public const string Table = "tbIMService";

        /// <summary>
        /// Properties read and write through the base class by literal column name, which must
        /// match the Field of the same name under _.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Account and DisplayName are separate strings; nothing here fills one from the other or
        /// checks their format.
        /// </summary>
        public string Account { get { return Get<string>("Account"); } set { Set("Account", value); } }
        public string DisplayName { get { return Get<string>("DisplayName"); } set { Set("DisplayName", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        /// <summary>
        /// Gid is an int column; this class holds only the number and loads no related row.
        /// </summary>
        public int Gid { get { return Get<int>("Gid"); } set { Set("Gid", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>
        /// Static descriptors, created once when _ is initialized and shared by all callers; each
        /// pairs a column name with 'tbIMService'.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbIMService";
            /// <summary>
            /// '*' stands for every column of tbIMService when All is used as a column reference.
            /// </summary>
            public static readonly Field All = new Field("*", "tbIMService");
            public static readonly Field ID = new Field("ID", "tbIMService");
            public static readonly Field Account = new Field("Account", "tbIMService");
            public static readonly Field DisplayName = new Field("DisplayName", "tbIMService");
            public static readonly Field Enable = new Field("Enable", "tbIMService");
            public static readonly Field Gid = new Field("Gid", "tbIMService");
            public static readonly Field InputTime = new Field("InputTime", "tbIMService");
            public static readonly Field OrderID = new Field("OrderID", "tbIMService");
            public static readonly Field Title = new Field("Title", "tbIMService");
        }
    }
}
