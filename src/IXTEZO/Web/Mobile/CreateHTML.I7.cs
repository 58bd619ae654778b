using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.Mobile
{
    public static partial class CreateHTML
    {
        /// <summary>手机版招商加盟静态页: writes the article's mobile page (under /Mobile) and keeps its path in tbAgent.MobilePage.</summary>
        public static void CreateAgentHtml(int id, string fileName)
        {
            DataTable dt = DbSession.Default.From<VW_Agent>().Where(VW_Agent._.ID == id).ToDataTable();
            if (dt.Rows.Count == 0) return;
            string page = Tools.CreateHTML.WriteStaticHtml(dt.Rows[0], 1, "Agent01", NVEngine.NVTempHelp.MobileTempPath, "/Mobile", "AgentHtmlTargetPath", fileName);
            DbSession.Default.Update<tbAgent>(tbAgent._.MobilePage, page, tbAgent._.ID == id);
        }
    }
}
