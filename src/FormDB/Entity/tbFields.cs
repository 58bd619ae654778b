// Entity for table tbFields (the fields of a custom form).
using System;
using BlueCrystal.Data;

namespace FormDB.Entity
{
    [Serializable]
    public partial class tbFields : BlueCrystal.Data.Entity
    {
        /// <summary>
        /// Each property reads or writes the column named in its string through the base Entity's
        /// Get and Set; the string, not the property name, chooses the column.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int OID { get { return Get<int>("OID"); } set { Set("OID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string Type { get { return Get<string>("Type"); } set { Set("Type", value); } }
        public int Length { get { return Get<int>("Length"); } set { Set("Length", value); } }
        public bool IsRequired { get { return Get<bool>("IsRequired"); } set { Set("IsRequired", value); } }
        public bool IsVerify { get { return Get<bool>("IsVerify"); } set { Set("IsVerify", value); } }
        public string Regular { get { return Get<string>("Regular"); } set { Set("Regular", value); } }
        public bool IsEnable { get { return Get<bool>("IsEnable"); } set { Set("IsEnable", value); } }
        public string InitialText { get { return Get<string>("InitialText"); } set { Set("InitialText", value); } }
        public string ShortDesc { get { return Get<string>("ShortDesc"); } set { Set("ShortDesc", value); } }
        public string Other { get { return Get<string>("Other"); } set { Set("Other", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string Temp { get { return Get<string>("Temp"); } set { Set("Temp", value); } }
        public bool IsListShow { get { return Get<bool>("IsListShow"); } set { Set("IsListShow", value); } }
        public string Css { get { return Get<string>("Css"); } set { Set("Css", value); } }

        /// <summary>The field with the ID; an empty one (ID 0) when there is none.</summary>
        public static tbFields GetEntity(int id)
        {
            // A missing row yields a new entity instead of null, so callers test ID > 0 rather
            // than null.
            return DbSession.Default.Get<tbFields>(id) ?? new tbFields();
        }

        /// <summary>Saves the field (a new one is added).</summary>
        public int Save()
        {
            // Only a stored field (ID above 0) is attached before saving; a new one with ID 0 goes
            // to Save unattached. The count Save returns is passed back unchanged.
            if (ID > 0) Attach();
            return DbSession.Default.Save(this);
        }
    }
}
