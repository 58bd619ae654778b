// Entity for table tbInviteLog.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Entity for tbInviteLog rows with seven columns, all accessed through Get&lt;T&gt; and Set.
    /// The string keys must match the column names exactly, including the lower-case start of
    /// isActive.
    /// </summary>
    [Serializable]
    public class tbInviteLog : Entity
    {
        public const string Table = "tbInviteLog";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// ActiveTime and InputTime are separate DateTime columns. This class sets neither of them,
        /// so any value stored is whatever the caller assigns.
        /// </summary>
        public DateTime ActiveTime { get { return Get<DateTime>("ActiveTime"); } set { Set("ActiveTime", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public string InvitedUserEmail { get { return Get<string>("InvitedUserEmail"); } set { Set("InvitedUserEmail", value); } }
        public string InvitedUsername { get { return Get<string>("InvitedUsername"); } set { Set("InvitedUsername", value); } }
        /// <summary>
        /// isActive is a bool column next to ActiveTime, and nothing in this class keeps the two
        /// consistent.
        /// </summary>
        public bool isActive { get { return Get<bool>("isActive"); } set { Set("isActive", value); } }
        public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }

        /// <summary>
        /// Field descriptors mirroring the properties plus All ("*"). Each name string here must
        /// stay equal to the matching property's key, or the two would name different columns.
        /// </summary>
        public static class _
        {
            public const string TableName = "tbInviteLog";
            public static readonly Field All = new Field("*", "tbInviteLog");
            public static readonly Field ID = new Field("ID", "tbInviteLog");
            public static readonly Field ActiveTime = new Field("ActiveTime", "tbInviteLog");
            public static readonly Field InputTime = new Field("InputTime", "tbInviteLog");
            public static readonly Field InvitedUserEmail = new Field("InvitedUserEmail", "tbInviteLog");
            public static readonly Field InvitedUsername = new Field("InvitedUsername", "tbInviteLog");
            public static readonly Field isActive = new Field("isActive", "tbInviteLog");
            public static readonly Field Username = new Field("Username", "tbInviteLog");
        }
    }
}
