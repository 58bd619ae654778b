using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>New members must activate their account (by mail) before they can sign in.</summary>
        public static bool NeedActiveMembership { get { return ComUtls.ParseBool(NewTools.GetGlobal("NeedActiveMembership"), false); } }
    }
}
