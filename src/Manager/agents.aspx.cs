/*
 * Admin edit page for tbAgent records. On first load it either prepares defaults for a new record
 * or loads an existing one into the form controls. On submit it copies the controls back into a
 * tbAgent, saves it, and regenerates the static HTML pages for the desktop and mobile sites.
 * Page_Load runs BindColumns before SetupObject. btnSubmit_Click passes SaveObject to the base
 * class, and SaveObject rebuilds OBJ through FillObject. SetupObject and FillObject mirror each
 * other, including the encrypted redirect URL and the desktop/mobile template pair joined by
 * AdminTools.Separate, so a field changed in one usually needs the matching change in the other.
 * OID and OAction choose between insert, edit and copy.
 */
using System;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Utls.UserControls;
using IXTEZO.Mobile;//静态页面加入手机版代码
using IXTEZO.Utls; using static IXTEZO.Utls.StringUtls;
using IXTEZO.Web.Mobile;//静态页面加入手机版代码
using IXTEZO.Web.Tools;//静态页面加入手机版代码
using IXTEZO.OConfig;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace IXTEZO.Web.Manager
{
    public partial class agents_edit : AdminPageSet
    {
        protected string str_type = "agent";
        /// <summary>
        /// The record being edited. ReadObject sets it for display, and FillObject replaces it with
        /// a new instance built from the form before saving.
        /// </summary>
        protected tbAgent OBJ;

        /// <summary>
        /// Used in the duplicate-title alert in SaveObject and in the delete log entry.
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "招商加盟";
            }
        }

        /// <summary>
        /// Passed to AdminTools.CheckTitle so the duplicate-title lookup runs against this table.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tbAgent";
            }
        }

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new record. There is nothing to delete, both times start
                // from InputTime, and the hit counter starts at zero.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    txtInputTime.Text = txtShowTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txtHits.Text = "0";

                    // The same key is read from the desktop config and the mobile global config.
                    // Only non-empty values overwrite the hidden template-path fields.
                    string config = "AgentTemplatePath";
                    string webpath = NVEngine.Tools.NewTools.GetAppWebConfig(config);
                    if (!string.IsNullOrEmpty(webpath))
                    {
                        hdagentdiretorie.Value = webpath;
                    }

                    string mobilewebpath = NVEngine.Tools.NewTools.GetMobileGlobal(config);
                    if (!string.IsNullOrEmpty(mobilewebpath))
                    {
                        hdmobileagentdiretorie.Value = mobilewebpath;
                    }
                    // The mobile-sync checkbox is preset only when the AgentTongBu setting is
                    // exactly "true".
                    if (NVEngine.Tools.NewTools.GetAppWebConfig("AgentTongBu").Equals("true"))
                    {
                        isTongbu.Checked = true;
                    }
                    //输出已增加列选项
                    var list = global::ColumnExtendXMLTools.FindColumnExtend(IXTEZO.Web.API.ColumnType.agent);
                    if (list != null)
                    {
                        string func = @"<script type='text/javascript'>
var columnExtends = {0};</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", func.Replace("{0}", LitJson.JsonMapper.ToJson(list)).Replace("{1}", hdagentdiretorie.Value.Trim()).Replace("{2}", hdagentdiretorie.ClientID));
                    }
                }
                // This runs for both new and existing records. BindColumns must come before
                // SetupObject, otherwise ddlColumnsSource has no items when the stored ColumnID is
                // selected.
                FillRanking();
                txtShowTime.Attributes.Add("readonly", "readonly");
                txtInputTime.Attributes.Add("readonly", "readonly");
                BindColumns();
                SetupObject();
            }

            // Unlike the block above, this runs on every request, postbacks included.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        #endregion

        #region SetupObject
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();

            // A copy gets current times so the duplicate does not carry the source record's
            // timestamps. Its file name is cleared further down.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }

            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;

            Ranking = OBJ.OrderID;

            txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm:ss");

            txtPageTitle.Text = OBJ.PageTitle;
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            cbxKeywordContain.Checked = OBJ.KeywordContain;
            ComUtls.SetSelectedItemByValue(dropKeywordMax, OBJ.KeywordMax);
            ComUtls.SetSelectedItemByValue(dropKeywordRepeat, OBJ.KeywordRepeat);

            txtTag.Text = OBJ.Tag;
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            txtShortDesc.Text = OBJ.ShortDesc;

            txtContent.Value = OBJ.Content;
            hdThumbnail.Value = OBJ.PhotoPath;//得到缩略图的值  
            string url = OBJ.URL;
            int pos;
            // FillObject stores outbound links as "/redirect" + ReWriteUrlExt + "?" + encrypted
            // target. Here the prefix is cut at the first "?" and the rest is decrypted, so the
            // editor sees the plain address. Any other URL is shown exactly as stored.
            if (OBJ.URL.StartsWith("/redirect" + Common.ReWriteUrlExt + "?"))
            {
                pos = url.IndexOf("?");
                if (pos > 0)
                {
                    url = url.Substring(pos + 1);
                    if (!string.IsNullOrEmpty(url))
                    {
                        url = Encryption.Decrypt(url, true);
                    }
                }
            }
            txtUrl.Text = url;
            // The link radio buttons follow whether a URL exists: an empty URL selects "no".
            radioUrlNo.Checked = string.IsNullOrEmpty(url);
            radioUrlYes.Checked = !radioUrlNo.Checked;
            // Authority is stored as a comma-separated list of user group IDs.
            CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));

            ddlColumnsSource.SelectedValue = OBJ.ColumnID.ToString();
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            // Delay is stored as an int, and only the value 1 counts as checked.
            chkIsDelay.Checked = OBJ.Delay == 1;
            txtShowTime.Text = OBJ.ShowTime.ToString("yyyy-MM-dd HH:mm:ss");
            ComUtls.SetSelectedItemByValue(ddlStar, OBJ.Stars);
            txtHits.Text = OBJ.Hits.ToString();

            // The stored page path is reduced to its bare file name. For example,
            // "/agent/abc.html" becomes "abc", which is shown in the textbox and kept in the
            // hidden field.
            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                string htmlfile = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
                txtFileName.Text = htmlfile;
                hidFileName.Value = htmlfile;
            }
            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;
            // DetaiPageURL holds the desktop template and the mobile template joined by
            // AdminTools.Separate. After the split, the first part goes to the desktop field. The
            // mobile field is set only when a second part exists.
            hdagentdiretorie.Value = OBJ.DetaiPageURL;

            string[] DetailPages = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (DetailPages != null && DetailPages.Length > 0)
            {
                hdagentdiretorie.Value = DetailPages[0];
                if (DetailPages.Length > 1)
                {
                    hdmobileagentdiretorie.Value = DetailPages[1];
                }
            }

            txtAuthor.Text = OBJ.Authord;
            txtAuthorURL.Text = OBJ.AuthorURL;
            txtEditor.Text = OBJ.Editor;
            txtEditorURL.Text = OBJ.EditorURL;
            txtReffer.Text = OBJ.Reffer;
            txtRefferURL.Text = OBJ.RefferURL;
            isTongbu.Checked = OBJ.isToMobile;//是否同步手机站
            RelevantProducts.Value = OBJ.MsgProductIDs;
            RelevantAgent.Value = OBJ.MsgNewsIDs;

            // A copy must not reuse the source record's static page file name.
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }

            // Counterpart of GetOtherFieldValue at the end of FillObject.
            SetOtherFieldValue(OBJ);
        }
        #endregion

        #region FillObject
        protected virtual void FillObject()
        {
            // An edit attaches the existing ID so the save targets that row. New records and
            // copies stay unattached, and SaveObject later reads their new ID back with Max.
            OBJ = new tbAgent();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;

            // Full-width commas become ASCII commas so the keyword lists split consistently. For
            // example, "a，b" becomes "a,b".
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            OBJ.KeywordContain = cbxKeywordContain.Checked;
            // ParseInt returns its second argument when the text cannot be parsed, so both keyword
            // settings fall back to 1.
            OBJ.KeywordMax = ComUtls.ParseInt(dropKeywordMax.SelectedValue, 1);
            OBJ.KeywordRepeat = ComUtls.ParseInt(dropKeywordRepeat.Text.Trim(), 1);

            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();


            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.Content = txtContent.Value;
            OBJ.ShortDesc = txtShortDesc.Text;
            // A blank short description is generated from the content instead.
            if (OBJ.ShortDesc.Length == 0)
            {
                OBJ.ShortDesc = ColumnTools.GetShortDesc(OBJ.Content);
            }

            string url = txtUrl.Text.Trim();
            if (!string.IsNullOrEmpty(url))
            {
                // Only addresses starting with "http" or "www" are wrapped. Unless the IsChain
                // setting is exactly "false", they are encrypted into the redirect form that
                // SetupObject unwraps. Relative URLs are stored as typed.
                if (url.StartsWith("http") || url.StartsWith("www"))
                {
                    string isChain = IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("IsChain");
                    if (!isChain.Equals("false"))
                    {
                        url = "/redirect" + Common.ReWriteUrlExt + "?" + Encryption.Encrypt(url, true);
                    }
                }
            }
            OBJ.URL = url;
            // ColumnID falls back to 1 when the selected value is not a number.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumnsSource.SelectedValue, 1);
            OBJ.Authority = CheckBoxList.GetSelectValue(cblAuthority);
            OBJ.MsgProductIDs = RelevantProducts.Value;
            OBJ.MsgNewsIDs = RelevantAgent.Value;
            OBJ.Hits = ComUtls.ParseInt(txtHits.Text.Trim(), 0);
            OBJ.ShowTime = ComUtls.ParseDateTime(txtShowTime.Text.Trim());
            OBJ.Stars = ComUtls.ParseInt(ddlStar.SelectedValue, 0);
            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.Delay = chkIsDelay.Checked ? 1 : 0;

            // This branch runs for an edit with the mobile site enabled. When sync is checked, the
            // mobile content is regenerated from the desktop content. Otherwise the stored mobile
            // content is kept, and if it is empty or the row is missing, it falls back to
            // converted desktop content. An edit with the mobile site disabled leaves these fields
            // alone.
            if (OID > 0 && OAction != "copy")//修改时保存手机版
            {
                if (MobileConfig.MEnableMobile == "true")
                {
                    // The stored row is read separately because OBJ is a new instance holding only
                    // the form values.
                    tbAgent objold = DbSession.Default.Get<tbAgent>(tbAgent._.ID == OID);
                    string mobilecontentold = objold == null ? "" : objold.MContent;
                    if (isTongbu.Checked)
                    {
                        OBJ.MContent = IXTEZO.Mobile.String.StringRegex(OBJ.Content);
                    }
                    else
                    {
                        OBJ.MContent = string.IsNullOrEmpty(mobilecontentold) ? IXTEZO.Mobile.String.StringRegex(OBJ.Content) : mobilecontentold;
                    }
                }
            }
            else
            {
                // New records and copies start with empty mobile fields, the default "model1" view
                // template, and no deletion mark.
                OBJ.MobilePage = "";
                OBJ.PageModel = "model1";//当前视图模板 全局默认
                OBJ.MobilePath = "";
                OBJ.MTitle = "";
                OBJ.MContent = "";
                OBJ.isDelete = false;
                OBJ.DeleteTime = DateTime.Now;
            }

            OBJ.PhotoName = string.Empty;

            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            // This rejoins the two template paths with AdminTools.Separate, in the same order that
            // SetupObject splits them.
            OBJ.DetaiPageType = -1;
            OBJ.DetaiPageURL = hdagentdiretorie.Value.Trim() + AdminTools.Separate + hdmobileagentdiretorie.Value.Trim();
            OBJ.Authord = txtAuthor.Text.Trim();
            OBJ.AuthorURL = txtAuthorURL.Text.Trim();
            OBJ.Editor = txtEditor.Text.Trim();
            OBJ.EditorURL = txtEditorURL.Text.Trim();
            OBJ.Reffer = txtReffer.Text.Trim();
            OBJ.RefferURL = txtRefferURL.Text.Trim();
            OBJ.isToMobile = isTongbu.Checked;
            GetOtherFieldValue(OBJ);
        }
        #endregion

        #region ReadObject
        protected virtual void ReadObject()
        {
            // If the record is missing, the user is sent to the error page with the requested ID.
            OBJ = DbSession.Default.Get<tbAgent>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }
        #endregion

        #region BindColumns
        protected virtual void BindColumns()
        {
            // Fills the parent-column list from the cached agent columns, ordered by the helper,
            // with ReName as the text and ID as the value.
            DT = AdminTools.GetColumsByCacheByOrderBySID(IXTEZO.Web.API.ColumnType.agent.ToString());
            ComUtls.BindDataToDropDownList(ddlColumnsSource, DT.DefaultView, "ReName", "ID");
            // The first entry is relabelled as the root choice.
            ddlColumnsSource.Items[0].Text = "招商加盟根目录";

            DT = IXTEZO.OCache.UserGroup;
            CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
            // The first user group is removed from the authority choices, so it can never be
            // assigned here.
            cblAuthority.Items.RemoveAt(0);
        }
        #endregion

        #region btnSubmit_Click
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The base handler receives the title and SaveObject as the action to run.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }
        #endregion

        #region AddColumn
        protected void AddColumn(object sender, EventArgs e)
        {
            // Drops the cached "SelectRelevantAgent" table and rebinds, so a column added
            // elsewhere appears in the dropdown.
            AdminTools.RemoveCache<DataTable>("SelectRelevantAgent");
            BindColumns();
        }
        #endregion

        #region LinkButton_Click2
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // Deletion is soft: it only sets isDelete and DeleteTime. A log entry is written only
            // when rows changed, but the success alert is shown either way.
            int r = DbSession.Default.Update<tbAgent>(new Field[] { tbAgent._.isDelete, tbAgent._.DeleteTime }, new object[] { true, DateTime.Now }, tbAgent._.ID == OID);
            if (r > 0) AdminTools.InsertLog(ItemName, txtTitle.Text, false, r, RequestActions.Delete, OID);
            _Alert("删除成功！", "true,function(){listView();}");
        }
        #endregion

        #region SaveObject
        protected virtual void SaveObject()
        {
            // The duplicate-title check applies only to new records and copies. On a match it
            // alerts, keeps the editor open, and stops before anything is saved.
            if (OID < 1 || OAction == "copy")
            {
                if (AdminTools.CheckTitle(TableName, txtTitle.Text))
                {
                    _Alert("保存失败，已有相同标题的" + ItemName + "！");
                    IsListView = false;
                    return;
                }
            }
            FillObject();
            bool enable = false;
            //判断用户增加的数据是否需要操作员审核
            if (AdminTools.CheckManagerUsersDataInput(OID, OAction, "agent", ref enable))
            {
                OBJ.Enable = enable;
            }
            int r = DbSession.Default.Save<tbAgent>(OBJ);
            if (r > 0)
            {
                // An edit regenerates the static pages under its own ID, using the file name from
                // the textbox.
                if (OID > 0 && OAction != "copy")
                {
                    IXTEZO.Web.Mobile.CreateHTML.CreateAgentHtml(OID, txtFileName.Text);//静态页面加入手机版代码
                    IXTEZO.Web.Tools.CreateHTML.CreateAgentHtml(OID, txtFileName.Text);
                }
                else
                {

                    // A new record's ID is taken as the highest ID in the table after the save.
                    int oid = (int)DbSession.Default.Max<tbAgent>(tbAgent._.ID, new WhereClip("1=1"));
                    IXTEZO.Web.Mobile.CreateHTML.CreateAgentHtml(oid, txtFileName.Text);//静态页面加入手机版代码
                    IXTEZO.Web.Tools.CreateHTML.CreateAgentHtml(oid, txtFileName.Text);
                }
                CreateMobile.UploadFileAndSaveObject(this.ddlColumnsSource.SelectedValue, ColumnType.agent, hdThumbnail.Value.Trim());

                // This notification runs only when the save changed at least one row.
                SaveObjectNotify(r, txtTitle.Text.Trim());
            }
        }
        #endregion

        /// <summary>
        /// Returns the posted form value, or an empty string when the field is absent or empty.
        /// </summary>
        private string RF(string paraname)
        {
            string ret = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                ret = Request.Form[paraname].ToString();
            }
            return ret;
        }
        /// <summary>
        /// Same as above, but returns defaultstring instead of an empty string.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string ret = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                ret = Request.Form[paraname].ToString();
            }
            else
            {
                ret = defaultstring;
            }
            return ret;
        }

    }
}
