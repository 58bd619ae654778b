// Entity for table tbForms (custom forms), the members the public site uses.
using System;
using BlueCrystal.Data;

namespace FormDB.Entity
{
    [Serializable]
    public partial class tbForms : BlueCrystal.Data.Entity
    {
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>The form with the ID; an empty one (ID 0) when there is none.</summary>
        public static tbForms GetEntity(int id)
        {
            return DbSession.Default.Get<tbForms>(id) ?? new tbForms();
        }
    }
}
