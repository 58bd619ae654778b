using System.Text.RegularExpressions;

namespace IXTEZO.Web.UI
{
    public partial class AdminPageSet
    {
        /// <summary>The pattern that drops the "and" standing first in a condition (NVControlsTools.AndRegex).</summary>
        protected static readonly Regex AndRegex = NVEngine.Tools.NVControlsTools.AndRegex;
    }
}
