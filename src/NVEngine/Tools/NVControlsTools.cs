using System.Text.RegularExpressions;

namespace NVEngine.Tools
{
    /// <summary>模板控件工具 (the members the pages use).</summary>
    public static partial class NVControlsTools
    {
        /// <summary>
        /// A doubled "and" in built SQL ("x and  and y", or a leading "##### and"): replacing it with
        /// "$1" keeps one.
        /// </summary>
        public static readonly Regex AndRegex = new Regex(@"(#####|\band)(\s*and\b)", RegexOptions.IgnoreCase);
    }
}
