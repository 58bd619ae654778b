using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>Seconds before a message closes by itself.</summary>
        public static int CommonMessageDefaultDelay { get { return ComUtls.ParseInt(NewTools.GetGlobal("CommonMessageDefaultDelay"), 3); } }
    }
}
