using System;
using System.Linq;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine.Tools;

namespace IXTEZO.Admin.Tools
{
    /// <summary>后台工具 (the members the public site uses).</summary>
    public static partial class AdminTools
    {
        /// <summary>The separator of the parts of a value the back end joins (e.g. a template name and its mobile one).</summary>
        public static string Separate
        {
            get { return "$$$"; }
        }

        /// <summary>The visitor's address.</summary>
        public static string IP
        {
            get { return HttpContext.Current.Request.UserHostAddress ?? string.Empty; }
        }

        /// <summary>The addresses allowed the back end's tools (app setting IPS, separated by , or ;), default this machine.</summary>
        public static string IPS
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IPS"), "127.0.0.1"); }
        }

        /// <summary>Whether ip is one of ips; "*" allows every address, and a part may end in * (192.168.*).</summary>
        public static bool ContainsIP(string ip, string ips)
        {
            return (ips ?? string.Empty).Split(new[] { ',', ';', '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Any(s => s == "*" || s == ip || (s.EndsWith("*") && ip.StartsWith(s.TrimEnd('*'))));
        }

    }
}
