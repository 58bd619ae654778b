// Entity for table tbEmailTraffic.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Maps one row of the tbEmailTraffic table onto four typed properties through the inherited
    /// Get&lt;T&gt; and Set keyed by column name. The nested class _ supplies the matching Field
    /// objects, plus "*", for query code.
    /// </summary>
    [Serializable]
    public class tbEmailTraffic : Entity
    {
        public const string Table = "tbEmailTraffic";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Hits is a 32-bit int; it wraps past 2,147,483,647 in the default unchecked context.
        /// </summary>
        public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
        public string HrefURL { get { return Get<string>("HrefURL"); } set { Set("HrefURL", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }

        /// <summary>
        /// The Fields follow the property order, but order has no effect, since each Field is
        /// matched by its name string.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbEmailTraffic";
            public static readonly Field All = new Field("*", "tbEmailTraffic");
            public static readonly Field ID = new Field("ID", "tbEmailTraffic");
            public static readonly Field Hits = new Field("Hits", "tbEmailTraffic");
            public static readonly Field HrefURL = new Field("HrefURL", "tbEmailTraffic");
            public static readonly Field Enable = new Field("Enable", "tbEmailTraffic");
        }
    }
}
