using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>New members must activate their account (by mail) before they can sign in.</summary>
        public static bool NeedActiveMembership { get { return ComUtls.ParseBool(NewTools.GetGlobal("NeedActiveMembership"), false); } set { SaveGlobal("NeedActiveMembership", value ? "true" : "false"); } }

        /// <summary>The largest avatar upload, in bytes.</summary>
        public static int AvatarFileSize { get { return ComUtls.ParseInt(NewTools.GetGlobal("AvatarFileSize"), 102400); } set { SaveGlobal("AvatarFileSize", value.ToString()); } }

        /// <summary>The avatar file types allowed, e.g. "jpg|gif|png".</summary>
        public static string AvatarFormattings { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("AvatarFormattings"), "jpg|jpeg|gif|png"); } }

        /// <summary>The points a member gets once for a complete profile (0: none).</summary>
        public static int PointUserProfile { get { return ComUtls.ParseInt(NewTools.GetGlobal("PointUserProfile"), 0); } }

        /// <summary>How many addresses a member's address book holds.</summary>
        public static int MyAddressCapacity { get { return ComUtls.ParseInt(NewTools.GetGlobal("MyAddressCapacity"), 10); } set { SaveGlobal("MyAddressCapacity", value.ToString()); } }

        public static partial class MailNotify
        {
            public static string InvitationRegisterSubject { get { return Subject("InvitationRegisterSubject", "邀请您注册"); } }
        }
    }
}
