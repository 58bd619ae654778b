/*
 * Edits the mobile settings of a news column: its detail display option, list thumbnail size, PC
 * and mobile template directories, and a default mobile template kept in the column extension XML
 * rather than the database. On first load SetupObject copies the stored record into the form, and
 * Page_Load reads the template from the XML. On submit, btnSubmit_Click hands SaveObject to the
 * base class, and SaveObject rebuilds the entity through FillObject and saves it. When an existing
 * column's thumbnail size changes, SaveObject rebuilds the column thumbnail and each news photo
 * thumbnail under /Mobile at the new size, then writes the template back to the XML.
 */
using System;
using System.Data;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using System.IO;
using IXTEZO.Admin.Tools;
using IXTEZO.Mobile;
using System.Collections.Generic;
using IXTEZO.Mobile.Config;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class MobileNews_column_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {

        #region 设置分类类型
        /// <summary>
        /// Page_Load and SaveObject both use this value, so extension records are matched to news
        /// columns only.
        /// </summary>
        protected static readonly ColumnType columnType = ColumnType.News;
        protected string ColumnTitle = string.Empty;
        protected string ImagePath = string.Empty;
        protected string str_type = columnType.ToString().ToLower();
        #endregion

        /// <summary>
        /// Holds the record for the current request. ReadObject loads it, or FillObject builds it
        /// fresh on save before it is reloaded.
        /// </summary>
        protected tbNewsColumn OBJ;

        /// <summary>
        /// All four permission ids return the same constant, so one permission covers viewing,
        /// deleting, updating and inserting.
        /// </summary>
        protected override string PermissionId
        {
            get
            { return "ixtezo"; }
        }
        protected override string DelPermissionId
        {
            get
            { return "ixtezo"; }
        }
        protected override string UpdatePermissionId
        {
            get
            { return "ixtezo"; }
        }
        protected override string InsertPermissionId
        {
            get
            { return "ixtezo"; }
        }
        protected override string ItemName
        {
            get
            { return "资讯分类"; }
        }
        protected override string TableName
        {
            get
            { return "tbNewsColumn"; }
        }

        #region 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because SaveObject relies on the hidden size fields
            // still holding the values loaded here.
            if (!Page.IsPostBack)
            {
                SetupObject();
                System.Web.UI.WebControls.HiddenField hd = FindControl("hdDefaultTemplate") as System.Web.UI.WebControls.HiddenField;
                if (hd != null)
                {

                    ColumnExtend model = ColumnExtendXMLTools.ReadInfo(OID, columnType);
                    if (model != null)
                    {
                        hd.Value = model.DefaultMcTemplate;
                    }
                }
            }
        }
        protected virtual void SetupObject()
        {
            // An id below 1 means a new column, so the form keeps its defaults.
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            ColumnTitle = OBJ.Title;
            ImagePath = OBJ.PhotoPath;
                ComUtls.SetSelectedItemByValue(ddlMShowDetail, OBJ.MShowDetail);
                txtWidth.Text = OBJ.Width.ToString();
                txtHeight.Text = OBJ.Height.ToString();
                // txtWidth1 and txtHeight1 keep the size as loaded, while txtWidth and txtHeight
                // may be edited. SaveObject compares the two pairs to decide whether thumbnails
                // must be rebuilt.
                txtWidth1.Value = OBJ.Width.ToString();
                txtHeight1.Value = OBJ.Height.ToString();
                // TempPath holds two directories joined by AdminTools.Separate, PC first and
                // mobile second. For example, "pc" + Separate + "m" fills hdPcDiretorie with "pc"
                // and hdDiretorie with "m". A value without the separator fills only the PC field.
                string[] paths = IXTEZO.Utls.StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
                if (paths != null && paths.Length > 0)
                {
                    hdPcDiretorie.Value = paths[0];
                    if (paths.Length > 1)
                    {
                        hdDiretorie.Value = paths[1];
                    }
                }

            SetOtherFieldValue((BlueCrystal.Data.Entity)OBJ);
        }
        protected virtual void FillObject()
        {
            OBJ = new tbNewsColumn();

            // Setting the id and calling Attach makes Save update the existing row. In copy mode
            // the id stays unset, so Save inserts a new column.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            // An unparseable selection falls back to 5.
            OBJ.MShowDetail = ComUtls.ParseInt(ddlMShowDetail.SelectedValue, 5);
            OBJ.Width = ComUtls.ParseInt(txtWidth.Text, 0);
            OBJ.Height = ComUtls.ParseInt(txtHeight.Text, 0);

            // A width or height that is blank, non-numeric or 0 takes the MobileConfig list size.
            // For example, an empty width box becomes ParseInt(MNewsListW, 0).
            if (OBJ.Width == 0)
                OBJ.Width = ComUtls.ParseInt(MobileConfig.MNewsListW, 0);
            if (OBJ.Height == 0)
                OBJ.Height = ComUtls.ParseInt(MobileConfig.MNewsListH, 0);
            // Written in the same PC-then-mobile order that SetupObject splits, so the two hidden
            // fields round-trip.
            OBJ.TempPath = hdPcDiretorie.Value + AdminTools.Separate + hdDiretorie.Value;
            GetOtherFieldValue((BlueCrystal.Data.Entity)OBJ);
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbNewsColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // The base class runs SaveObject. Afterwards the cached news column tree is cleared so
            // it is rebuilt from the saved data.
            ActionEditorButton_Click(sender, e, ColumnTitle, SaveObject);
            OCache.NewsColumnTree = null;
        }
        protected virtual void SaveObject()
        {
            FillObject();
            // Save returns the row id. A value of 0 or less skips all follow-up work, but
            // SaveObjectNotify still receives it.
            int objID = DbSession.Default.Save(OBJ);

            if (objID > 0)
            {
                // Reloads by OID to pick up stored fields the form does not set, such as
                // PhotoPath.
                ReadObject();
                ImagePath = OBJ.PhotoPath;

                // Thumbnail rebuilding and template storage run only when editing a column whose
                // id is above 1, and not when copying.
                if (OID > 1 && OAction != "copy")
                {
                    int m_width = ComUtls.ParseInt(MobileConfig.MNewsListW, 0);
                    int m_height = ComUtls.ParseInt(MobileConfig.MNewsListH, 0);
                    // The old size comes from the hidden fields written at load time. If they do
                    // not parse, the MobileConfig size is assumed.
                    int tm_width = ComUtls.ParseInt(txtWidth1.Value, m_width);
                    int tm_height = ComUtls.ParseInt(txtHeight1.Value, m_height);

                    int m_width2 = OBJ.Width;
                    int m_height2 = OBJ.Height;
                    // Example: loaded at 200x150 and saved at 240x150, the widths differ, so
                    // thumbnails are rebuilt at 240X150. An unchanged size goes straight to the
                    // template step.
                    if (tm_width != m_width2 || tm_height != m_height2)
                    {
                        if (!string.IsNullOrEmpty(ImagePath))
                        {
                            // The column thumbnail takes the source path, appends
                            // "_{width}X{height}.jpg", and is written under /Mobile/.
                            string small_image_path = ImagePath + "_" + m_width2 + "X" + m_height2 + ".jpg";
                            string path = Server.MapPath(ImagePath);
                            if (File.Exists(path))
                            {
                                #region MobileConfig.MNewsListW取出来，以各栏目中配置为准
                                ImageHelper.MakeSmallImage(path, Server.MapPath("/Mobile/") + small_image_path, m_width2, m_height2);
                                #endregion
                            }
                        }

                        DataTable dtImgList = DbSession.Default.From<VW_News>().Select(VW_News._.PhotoPath, VW_News._.ColumnID, VW_News._.ID, VW_News._.MobilePath).Where(VW_News._.PhotoPath != "" && VW_News._.ColumnID == OBJ.ID).ToDataTable();
                        if (dtImgList != null && dtImgList.Rows.Count > 0)
                        {
                            string imageType = ".jpg";
                            #region 重新生成手机端缩略图
                            foreach (DataRow dr in dtImgList.Rows)
                            {
                                #region MobileConfig.MNewsListW取出来，以各栏目中配置为准
                                string sPath = dr["PhotoPath"].ToString();
                                // Paths starting with "http" cannot be mapped to a local file, so
                                // they are skipped. Photos whose file is missing are skipped too.
                                if (!string.IsNullOrEmpty(sPath) && !sPath.StartsWith("http"))
                                {
                                    string spath2 = Server.MapPath(sPath);

                                    bool isFileExist = File.Exists(spath2);

                                    if (isFileExist)
                                    {
                                        // Example: for photo "/up/a.jpg" going from 200x150 to
                                        // 240x150, "/Mobile/up/a.jpg_200X150.jpg" is deleted if
                                        // present, and "/Mobile/up/a.jpg_240X150.jpg" is generated
                                        // from the original.
                                        string resultnew = "/Mobile" + sPath + "_" + m_width2 + "X" + m_height2 + imageType;
                                        string thumbFileNew = Server.MapPath(resultnew);

                                        string fileold = "/Mobile" + sPath + "_" + tm_width + "X" + tm_height + imageType;
                                        string folder2 = Server.MapPath(fileold);
                                        if (File.Exists(folder2))
                                        {
                                            File.Delete(folder2);
                                        }

                                        ImageHelper.MakeSmallImage(spath2, thumbFileNew, m_width2, m_height2);
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }
                    }

                    System.Web.UI.WebControls.HiddenField hd = FindControl("hdDefaultTemplate") as System.Web.UI.WebControls.HiddenField;
                    if (hd != null)
                    {

                        List<ColumnExtend> models = ColumnExtendXMLTools.Deserialize();
                        // The XML holds entries for all column types, so a match needs both the
                        // column id and the type.
                        ColumnExtend model = models.Find(c => c.ID == OBJ.ID && c.UrlType == columnType);
                        // With no entry yet, a new one is appended with zero size and an empty PC
                        // template, and CreateInfo writes the whole list. Otherwise UpdateInfo
                        // replaces only the matched entry's mobile template.
                        if (model == null)
                        {
                            model = new ColumnExtend();
                            model.Height = 0;
                            model.DefaultTemplate = string.Empty;
                            model.DefaultMcTemplate = hd.Value.Trim();
                            model.Height = 0;
                            model.ID = OBJ.ID;
                            model.UrlType = columnType;
                            model.Width = 0;
                            models.Add(model);
                            ColumnExtendXMLTools.CreateInfo(models);
                        }
                        else
                        {
                            model.DefaultMcTemplate = hd.Value.Trim();
                            ColumnExtendXMLTools.UpdateInfo(model);
                        }
                    }

                }
            }
            SaveObjectNotify(objID, ColumnTitle);
        }
        #endregion

    }
}
