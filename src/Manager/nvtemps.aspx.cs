/*
 * Lists the templates available for one content type and page kind, both read from the query
 * string. BindBatch picks the template folder from Pages, loads entries through NTools.GetTemps
 * and builds a heading from Pages and Type. The getTemp control is shown only when configuration
 * or AdminTools.IsSystem allows it, and never for the download type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using NVTools;
using NVEngine;
using NVEngine.Tools;
namespace IXTEZO.Web.manager
{
    public partial class nvtemps : AdminPageSet, IRequiresSessionState
    {
        string _Type;
        string _Pages;
        protected string Title = string.Empty;
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// Read once from the "type" query value, lower-cased and kept. For example, ?type=News
        /// gives "news", and a missing value gives "product".
        /// </summary>
        public string Type
        {
            get
            {

                if (string.IsNullOrEmpty(_Type))
                    _Type = QS("type", "product").ToLower();
                return _Type;
            }
            set { _Type = value; }

        }
        /// <summary>
        /// Read once from the "page" query value, lower-cased, defaulting to "nvtemps". It selects
        /// the folder in BindBatch.
        /// </summary>
        public string Pages
        {
            get
            {
                if (string.IsNullOrEmpty(_Pages))
                    _Pages = QS("page", "nvtemps").ToLower();
                return _Pages;
            }
            set { _Pages = value; }

        }
        protected override string ItemName
        {
            get { return "模版选择"; }
        }

        protected override string TableName
        {
            get { throw new NotImplementedException(); }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack)
                return;
            // The config value must be exactly "true". Any other text, including different casing,
            // counts as off.
            bool showmore = NewTools.GetAppWebConfig("ShowMoreTemplates").Equals("true");
            if (showmore || IXTEZO.Admin.Tools.AdminTools.IsSystem)
            {
                if (getTemp.Visible)
                    getTemp.Visible = true;
            }
            else
            {
                getTemp.Visible = false;
            }
            // The download type hides getTemp even when the settings above would show it.
            if (Type.Equals("download"))
            {
                getTemp.Visible = false;
            }
    
            this.BindBatch();
        }
        protected virtual void BindBatch()
        {
            // Stays null when Pages matches no case, so nothing is bound.
            List<KeyValuePair<string, Hashtable>> tlist = null;

            switch (Pages)
            {
                case "nvtemps":
                    // The first argument joins the prefix, type and page, for example
                    // "temmp_news_nvtemps". The folder is the template path plus "/List",
                    // lower-cased.
                    tlist = NTools.GetTemps("temmp_" + Type +"_"+ Pages, (OConfig2.PrivateSet.temppath + "/List").ToLower().ToLower(), Type);
                    Title = "分类";
                    break;
                case "nvindextemps":
                    // Index pages leave Title empty, so no type prefix is added below.
                    tlist = NTools.GetTemps("temmp_" + Type + "_" + Pages, (OConfig2.PrivateSet.temppath + "/Index").ToLower(), Type);

                    break;
                case "detailedpagetemps":
                    tlist = NTools.GetTemps("temmp_" + Type +"_"+ Pages, NTools.DetailedPageTemp.ToLower().ToLower(), Type);
             
                    Title = "详细页";
                    break;
                case "mobilenvtemps":
                    tlist = NTools.GetTemps("temmp_" + Type+"_"+ Pages, (NVTempHelp.MobileTempPath + "/List").ToLower().ToLower(), Type);
                    Title = "手机分类";
                    break;
                case "mobilenvindextemps":
                    tlist = NTools.GetTemps("temmp_" + Type + "_" + Pages, (NVTempHelp.MobileTempPath + "/Index").ToLower(), Type);

                    break;
                case "mobiledetailedpagetemps":
                    tlist = NTools.GetTemps("temmp_" + Type + "_" + Pages, NVTempHelp.MobileDetailedTempPath.ToLower().ToLower(), Type);
                    Title = "手机详细页";
                    break;
            }
            // The prefix is added only when a heading was set. A Type outside the listed cases
            // keeps the bare heading.
            if (!string.IsNullOrEmpty(Title))
            {
                switch (this.Type)
                {
                    case "product":
                        Title = "产品" + Title;
                        break;
                    case "project":
                        Title = "方案" + Title;
                        break;
                    case "help":
                        Title = "帮助" + Title;
                        break;
                    case "news":
                        Title = "资讯" + Title;
                        break;
                    case "agent":
                        Title = "招商加盟" + Title;
                        break;
                    case "download":
                        Title = "下载" + Title;
                        break;
                }
            }
            // The repeater is bound only when at least one template was found.
            if (tlist != null && tlist.Count > 0)
            {
                rpt.DataSource = tlist;
                rpt.DataBind();
                
            }

        }
    }
}
