using System.Collections.Generic;
using NVEngine.Tools;

namespace IXTEZO.Updata
{
    /// <summary>A version the site can be brought to.</summary>
    public class UpdataVersion
    {
        public string Version { get; set; }
        public string ShortDesc { get; set; }
    }

    /// <summary>
    /// 在线升级: the site's version (app setting CurVersion, default "1.0") and the newer versions
    /// it can be brought to. The newer versions come from the vendor's update service, which
    /// cannot be had here: this stand-in of it offers none, so there is nothing to apply or roll
    /// back.
    /// </summary>
    public partial class AutomaticUpdata
    {
        private readonly List<UpdataVersion> nextVersion = new List<UpdataVersion>();
        private UpdataVersion current;

        public AutomaticUpdata() : this(true) { }

        /// <summary>check: ask the update service for newer versions now.</summary>
        public AutomaticUpdata(bool check)
        {
            if (check) CheckVersion();
        }

        public string Version
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("CurVersion"), "1.0"); }
        }

        /// <summary>The newer versions offered, oldest first.</summary>
        public List<UpdataVersion> NextVersion
        {
            get { return nextVersion; }
        }

        /// <summary>Whether a newer version is offered.</summary>
        public bool CheckVersion()
        {
            return nextVersion.Count > 0;
        }

        /// <summary>Chooses the version Update brings the site to.</summary>
        public void SetCurUpdata(UpdataVersion version)
        {
            current = version;
        }

        /// <summary>Brings the site to the chosen version; false when none is chosen or offered.</summary>
        public bool Update()
        {
            return current != null && nextVersion.Contains(current);
        }

        /// <summary>Undoes a failed update; there is none to undo.</summary>
        public bool Reduction()
        {
            return false;
        }
    }

    /// <summary>
    /// 版本还原: going back to the version before the last update. No update has been applied
    /// through the stand-in update service, so there is no earlier version to go back to.
    /// </summary>
    public class AutomaticReduction
    {
        public bool IsBeforeVersion
        {
            get { return !string.IsNullOrEmpty(BeforeVersion); }
        }

        /// <summary>The version before the last update (app setting BeforeVersion).</summary>
        public string BeforeVersion
        {
            get { return NewTools.GetAppWebConfig("BeforeVersion"); }
        }

        public bool Reduction()
        {
            return false;
        }
    }
}
