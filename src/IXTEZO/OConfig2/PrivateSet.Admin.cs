using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>The back end's folder under the site root (app setting overridemanagerpath, default Manager).</summary>
        public static string OverrideManagerPath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("overridemanagerpath"), "Manager").Trim('/'); }
            set { NewTools.SetAppWebConfig("overridemanagerpath", value); }
        }

        /// <summary>The back end's folder as an address, "/Manager/" (app setting IsOut).</summary>
        public static string IsOut
        {
            get { return NewTools.GetAppWebConfig("IsOut"); }
            set { NewTools.SetAppWebConfig("IsOut", value); }
        }

        /// <summary>The training portal's sign-on: user, password and address (app settings xtuser, xtpass, xtaddress).</summary>
        public static string xtuser
        {
            get { return NewTools.GetAppWebConfig("xtuser"); }
            set { NewTools.SetAppWebConfig("xtuser", value); }
        }

        public static string xtpass
        {
            get { return NewTools.GetAppWebConfig("xtpass"); }
            set { NewTools.SetAppWebConfig("xtpass", value); }
        }

        public static string xtaddress
        {
            get { return NewTools.GetAppWebConfig("xtaddress"); }
        }
    }
}
