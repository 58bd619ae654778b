// Entity for table tbGlobal.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    [Serializable]
    public class tbGlobal : Entity
    {
        public const string Table = "tbGlobal";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Name and Value are both strings, so any non-text value kept in Value has to be parsed by
        /// whoever reads it; nothing in this class converts it.
        /// </summary>
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public string Value { get { return Get<string>("Value"); } set { Set("Value", value); } }

        /// <summary>
        /// Holds three named columns plus All, and their names match the keys used by the
        /// properties above.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbGlobal";
            public static readonly Field All = new Field("*", "tbGlobal");
            public static readonly Field ID = new Field("ID", "tbGlobal");
            public static readonly Field Name = new Field("Name", "tbGlobal");
            public static readonly Field Value = new Field("Value", "tbGlobal");
        }
    }
}
