// Entity for table tbLeaveMessage (what visitors posted through a custom form).
using System;
using BlueCrystal.Data;

namespace FormDB.Entity
{
    [Serializable]
    public partial class tbLeaveMessage : BlueCrystal.Data.Entity
    {
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public int OID { get { return Get<int>("OID"); } set { Set("OID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
        public string Other { get { return Get<string>("Other"); } set { Set("Other", value); } }
        public string ManagerReply { get { return Get<string>("ManagerReply"); } set { Set("ManagerReply", value); } }
        public bool IsEnable { get { return Get<bool>("IsEnable"); } set { Set("IsEnable", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }

        /// <summary>The submission with the ID; an empty one (ID 0) when there is none.</summary>
        public static tbLeaveMessage GetEntity(int id)
        {
            return DbSession.Default.Get<tbLeaveMessage>(id) ?? new tbLeaveMessage();
        }

        /// <summary>Writes the submission's changes back.</summary>
        public int Updata()
        {
            if (ID > 0) Attach();
            return DbSession.Default.Save(this);
        }
    }
}
