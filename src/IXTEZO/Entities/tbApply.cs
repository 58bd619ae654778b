// Entity for table tbApply.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// One row of tbApply: twelve columns read and written through the inherited Get and Set by key
    /// string, with no checks in the setters.
    /// </summary>
    [Serializable]
    public class tbApply : Entity
    {
        /// <summary>
        /// Equal to _.TableName; a rename must touch both.
        /// </summary>
        public const string Table = "tbApply";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
        /// <summary>
        /// Email, Phone and QQ are plain strings, and no format check is made here.
        /// </summary>
        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        /// <summary>
        /// Name and UserName are separate columns; setting one never changes the other.
        /// </summary>
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        /// <summary>
        /// PhotoPath is only a string; nothing here checks that the path exists.
        /// </summary>
        public string PhotoPath { get { return Get<string>("PhotoPath"); } set { Set("PhotoPath", value); } }
        public string QQ { get { return Get<string>("QQ"); } set { Set("QQ", value); } }
        /// <summary>
        /// State and Type are ints with no allowed values defined in this class, so any number is
        /// stored as given.
        /// </summary>
        public int State { get { return Get<int>("State"); } set { Set("State", value); } }
        public int Type { get { return Get<int>("Type"); } set { Set("Type", value); } }
        public string Url { get { return Get<string>("Url"); } set { Set("Url", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }

        /// <summary>
        /// One Field per property in the same order, plus All with "*"; each column string must
        /// match the key its property uses.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbApply";
            public static readonly Field All = new Field("*", "tbApply");
            public static readonly Field ID = new Field("ID", "tbApply");
            public static readonly Field Content = new Field("Content", "tbApply");
            public static readonly Field Email = new Field("Email", "tbApply");
            public static readonly Field InputTime = new Field("InputTime", "tbApply");
            public static readonly Field Name = new Field("Name", "tbApply");
            public static readonly Field Phone = new Field("Phone", "tbApply");
            public static readonly Field PhotoPath = new Field("PhotoPath", "tbApply");
            public static readonly Field QQ = new Field("QQ", "tbApply");
            public static readonly Field State = new Field("State", "tbApply");
            public static readonly Field Type = new Field("Type", "tbApply");
            public static readonly Field Url = new Field("Url", "tbApply");
            public static readonly Field UserName = new Field("UserName", "tbApply");
        }
    }
}
