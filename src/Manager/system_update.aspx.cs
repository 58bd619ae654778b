/*
 * Offers site updates and a rollback to the previous version. On first load,
 * AutomaticUpdata.CheckVersion decides whether newer versions exist; if so, each one is written
 * through the temp template and the version selector and update button are shown.
 * AutomaticReduction adds a rollback entry when it reports a previous version. Btn_Click applies
 * the posted version after finding it among NextVersion and rolls back when the update does not
 * succeed, while Btn02_Click runs the rollback.
 */
using System;
using System.Web;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Updata;
using IXTEZO.Web.Manager;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using System.Text;

namespace IXTEZO.Web.Manager
{
    public partial class system_update : AdminPageSet
    {
        #region override

        /// <summary>
        /// 权限编号
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 删除权限编号
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 修改权限编号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 添加权限编号
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        #endregion

        protected string html = string.Empty;
        protected string reductionHtml = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SiteTools.Initialization();

                var ins = new AutomaticUpdata();

                if (ins.CheckVersion())
                {
                    errmsg.InnerHtml = "有更新文件，请选择版本，点击升级";
                    var sb = new StringBuilder();

                    var t = temp.InnerHtml;
                    foreach (var item in ins.NextVersion)
                    {
                        sb.AppendFormat(t, item.Version, item.ShortDesc);
                    }

                    html = sb.ToString();
                    select.Visible = true;
                    btn.Visible = true;
                }

                var reductionIns = new AutomaticReduction();
                if (reductionIns.IsBeforeVersion)
                {
                    Reduction.Visible = true;
                    var sb = new StringBuilder();

                    var t = reductionTemp.InnerHtml;

                    sb.AppendFormat(t, "还原到" + reductionIns.BeforeVersion + "版本", reductionIns.BeforeVersion);

                    reductionHtml = sb.ToString();

                    // The status line is hidden only when a rollback is offered and no update is
                    // pending.
                    if (!ins.CheckVersion())
                    {
                        errmsg.Visible = false;
                    }
                }
            }
            else
            {
                // Page_Load runs before the click handlers, so this text is shown only until a
                // handler replaces it.
                errmsg.InnerText = "正在更新中，请稍后...";
            }

        }

        #region override
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "网站更新"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbUpdate"; }
        }
        #endregion

        protected void Btn02_Click(object sender, EventArgs e)
        {
            var ins = new AutomaticReduction();

            var version = RF("version");

            errmsg.InnerHtml = "正在还原中...";

            // Only the presence of a posted version is checked; Reduction is called without the
            // posted value.
            if (!string.IsNullOrEmpty(version) && ins.IsBeforeVersion)
            {

                // The failure text is set up front, so any outcome other than a true result leaves
                // a failure message. An exception replaces it with a message that includes the
                // exception text.
                errmsg.InnerHtml = "还原失败";
                bool flag = false;

                try
                {
                    flag = ins.Reduction();
                }
                catch (Exception ex)
                {
                    errmsg.InnerHtml = "还原失败，请联系客服协助还原！<br />" + ex.Message;
                }

                if (flag)
                {
                    errmsg.InnerHtml = "还原完成";
                }
                return;
            }

            errmsg.InnerText = "参数错误，请稍后重试！";
            errmsg.Visible = true;
        }

        protected void Btn_Click(object sender, EventArgs e)
        {
            var ins = new AutomaticUpdata();

            var version = RF("version");

            errmsg.InnerHtml = "正在更新中...";

            if (!string.IsNullOrEmpty(version) && ins.CheckVersion())
            {
                foreach (var item in ins.NextVersion)
                {
                    // Versions are matched with string Equals, which is case-sensitive. A posted
                    // version that is not in NextVersion falls through to the parameter error.
                    if (item.Version.Equals(version))
                    {
                        // SetCurUpdata must come before Update, which takes no version argument of
                        // its own.
                        ins.SetCurUpdata(item);
                        bool flag = false;

                        errmsg.InnerHtml = "更新失败";

                        try
                        {
                            flag = ins.Update();
                        }
                        catch (Exception ex)
                        {
                            errmsg.InnerHtml = "更新失败，请手动更新或联系客服协助更新！<br />" + ex.Message;

                        }

                        try
                        {
                            // A false result, including one left by an exception in Update,
                            // triggers a rollback. A rollback failure is appended to the message
                            // rather than replacing it.
                            if (!flag)
                            {
                                ins.Reduction();
                            }
                        }
                        catch (Exception ex)
                        {
                            errmsg.InnerHtml += "<br />回滚失败，请手动更新或联系客服协助更新！<br />" + ex.Message;
                        }

                        if (flag)
                        {
                            errmsg.InnerHtml = "更新完成";
                        }

                        // Returning here stops the loop and skips the parameter error below.
                        return;
                    }
                }
            }

            errmsg.InnerText = "参数错误，请稍后重试！";
        }
    }
}
