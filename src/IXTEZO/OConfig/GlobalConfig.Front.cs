using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>全局设置 (the settings the public site reads), kept in table tbGlobal by name.</summary>
    public static partial class GlobalConfig
    {
        public static string SiteDomain { get { return NewTools.GetGlobal("SiteDomain"); } }

        /// <summary>Whether a new guestbook message is mailed to ReceivingLeavewordMailAddress.</summary>
        public static bool SendingLeavewordMailNotify { get { return ComUtls.ParseBool(NewTools.GetGlobal("SendingLeavewordMailNotify"), false); } set { SaveGlobal("SendingLeavewordMailNotify", value ? "true" : "false"); } }

        public static string ReceivingLeavewordMailAddress { get { return NewTools.GetGlobal("ReceivingLeavewordMailAddress"); } set { SaveGlobal("ReceivingLeavewordMailAddress", value); } }

        public static string AgencyHotLine { get { return NewTools.GetGlobal("AgencyHotLine"); } set { SaveGlobal("AgencyHotLine", value); } }

        /// <summary>Whether the job list shows each job's details when no category is chosen.</summary>
        public static bool ExtendJobInfo { get { return ComUtls.ParseBool(NewTools.GetGlobal("ExtendJobInfo"), false); } set { SaveGlobal("ExtendJobInfo", value ? "true" : "false"); } }

        public static int JobPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("JobPageSizeDefault"), 0); } set { SaveGlobal("JobPageSizeDefault", value.ToString()); } }

        public static int SearchingPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("SearchingPageSizeDefault"), 20); } set { SaveGlobal("SearchingPageSizeDefault", value.ToString()); } }

        /// <summary>Words a posted form may not hold, separated by | or a line break.</summary>
        public static string ForbiddenWord { get { return NewTools.GetGlobal("ForbiddenWord"); } set { SaveGlobal("ForbiddenWord", value); } }

        /// <summary>Addresses that may not post, separated by , ; | or a line break.</summary>
        public static string ForbiddenIPs { get { return NewTools.GetGlobal("ForbiddenIPs"); } set { SaveGlobal("ForbiddenIPs", value); } }

        /// <summary>Seconds a visitor waits between two posts.</summary>
        public static int GlobalSubmitDataInterval { get { return ComUtls.ParseInt(NewTools.GetGlobal("GlobalSubmitDataInterval"), 0); } set { SaveGlobal("GlobalSubmitDataInterval", value.ToString()); } }

        /// <summary>邮件标题: the subjects of the mails the site sends.</summary>
        public static partial class MailNotify
        {
            public static string AgencyApplicationSubject { get { return Subject("AgencyApplicationSubject", "代理申请通知"); } }
            public static string LeavewordMailNotifySubject { get { return Subject("LeavewordMailNotifySubject", "新留言通知"); } set { SaveGlobal("MailNotify.LeavewordMailNotifySubject", value); } }
            public static string LeavewordMailNotifyToPosterSubject { get { return Subject("LeavewordMailNotifyToPosterSubject", "我们已收到您的留言"); } set { SaveGlobal("MailNotify.LeavewordMailNotifyToPosterSubject", value); } }

            private static string Subject(string name, string defaultValue)
            {
                return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("MailNotify." + name), defaultValue);
            }
        }
    }
}
