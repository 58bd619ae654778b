// Stand-in for the EC SMS service the site sends its text messages through (order paid, receipt
// confirmed). No message leaves this machine: each one is appended to App_Data/logs/sms.log of the
// site as "time<TAB>mobile<TAB>message", and the answer is "0" (sent) — or "-1" when SMS is off.
using System;
using System.IO;
using System.Web;

namespace IXTEZO.BLL
{
    public static class EC
    {
        private static readonly object sync = new object();

        public static string EcSMS(string mobile, string user, string pwd, bool md5, string msg, bool enabled)
        {
            if (!enabled) return "-1";
            string dir = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "App_Data", "logs");
            lock (sync)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "sms.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + mobile + "\t"
                    + (msg ?? string.Empty).Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
            }
            return "0";
        }
    }
}
