using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>邮件服务器设置 (the members the public site reads), kept in table tbGlobal by name.</summary>
    public static partial class SMTP
    {
        public static string Server { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("SMTP.Server"), "127.0.0.1"); } set { NewTools.SaveGlobal("SMTP.Server", value); } }
        public static int Port { get { return ComUtls.ParseInt(NewTools.GetGlobal("SMTP.Port"), 25); } set { NewTools.SaveGlobal("SMTP.Port", value.ToString()); } }
        public static string Username { get { return NewTools.GetGlobal("SMTP.Username"); } set { NewTools.SaveGlobal("SMTP.Username", value); } }
        public static string Password { get { return NewTools.GetGlobal("SMTP.Password"); } set { NewTools.SaveGlobal("SMTP.Password", value); } }
        public static string DisplayName { get { return NewTools.GetGlobal("SMTP.DisplayName"); } set { NewTools.SaveGlobal("SMTP.DisplayName", value); } }

        /// <summary>The sender's address (the user name when none is set).</summary>
        public static string Sender
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("SMTP.Sender"), NewTools.GetNotNullOrEmpty(Username, "webmaster@localhost")); }
            set { NewTools.SaveGlobal("SMTP.Sender", value); }
        }

        /// <summary>Whether category lists page through their friendly (expanded) URLs.</summary>
        public static bool EnableExpandURL { get { return ComUtls.ParseBool(NewTools.GetGlobal("EnableExpandURL"), false); } }
    }
}
