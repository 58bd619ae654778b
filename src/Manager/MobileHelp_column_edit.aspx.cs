/*
 * Edits a help column's mobile settings: detail display mode, list image width and height, two
 * directory values and a default mobile template held in the column-extension XML store. On the
 * first request with an OID of at least 1, the tbHelpColumn row is read into the controls, and its
 * original size is also kept in hidden fields. Submitting goes through ActionEditorButton_Click to
 * SaveObject, which builds OBJ from the form, saves it and re-reads it. For an edit whose size
 * changed, it regenerates resized copies under /Mobile of the column photo and of each item photo,
 * then writes the default template to the XML store.
 */
using System;
using System.Data;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.IO;
using ASP;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;

using IXTEZO.Entities;
using IXTEZO.Mobile.Config;

using IXTEZO.Mobile;
using IXTEZO.Admin.Tools;
using Oran.WebControl;

using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public partial class MobileHelp_column_edit : AdminPageSet, IRequiresSessionState
    {
        #region 变量定义
        #region protected
        /// <summary>
        /// The column being edited. ReadObject loads it by OID, FillObject replaces it with a fresh
        /// entity built from the form, and SaveObject reloads it after a successful save.
        /// </summary>
        protected tbHelpColumn OBJ;

        #endregion

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// 获取当前的应用程序对象
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        #region protected
        /// <summary>
        /// Both are set only by SetupObject on the first request and by SaveObject. A postback gets
        /// a new page instance that starts them empty, so ColumnTitle is empty when btnSubmit_Click
        /// runs.
        /// </summary>
        protected string ColumnTitle = string.Empty;
        protected string ImagePath = string.Empty;

        #endregion

        /// <summary>
        /// All four permission ids are the same fixed value.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "帮助栏目";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbHelpColumn";
            }
        }

        #endregion      

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                SetupObject();

                // FindControl returns null when no such control exists, and then the stored
                // default template is not loaded.
                HiddenField HidDefaultTemplate = FindControl("hdDefaultTemplate") as HiddenField;
                if (HidDefaultTemplate != null)
                {
                    ColumnExtend ColumnInfo = ColumnExtendXMLTools.ReadInfo(OID, columnType);
                    if (ColumnInfo != null)
                        HidDefaultTemplate.Value = ColumnInfo.DefaultMcTemplate;
                }
            }

        }

        #endregion

        #region 创建编辑页变量

        protected virtual void SetupObject()
        {
            // An OID below 1 means a new column, and the controls keep their markup defaults.
            // ReadObject redirects when the id has no row.
            if (OID < 1) return;
            ReadObject();

            ColumnTitle = OBJ.Title;
            ImagePath = OBJ.PhotoPath;

            ComUtls.SetSelectedItemByValue(ddlMShowDetail, OBJ.MShowDetail);

            this.txtWidth.Text = OBJ.Width.ToString();
            this.txtHeight.Text = OBJ.Height.ToString();

            // The hidden copies keep the size as loaded, so SaveObject can tell whether it changed
            // and which old-size image files to remove.
            this.txtWidth1.Value = OBJ.Width.ToString();
            this.txtHeight1.Value = OBJ.Height.ToString();

            // TempPath holds two values joined by AdminTools.Separate. The first goes to
            // hdPcDiretorie and the second, if present, to hdDiretorie, matching the order
            // FillObject joins them in.
            string[] arr = Utls.StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (arr != null && arr.Length > 0)
            {
                hdPcDiretorie.Value = arr[0];
                if (arr.Length > 1)
                    hdDiretorie.Value = arr[1];
            } 
            SetOtherFieldValue(OBJ);

        }
        #endregion

        #region submit
        protected virtual void FillObject()
        {

            OBJ = new tbHelpColumn();
            // ID is set and Attach called only when editing an existing column; for a new column
            // or a copy, neither happens.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            // A missing or non-numeric selection falls back to 5.
            OBJ.MShowDetail = ComUtls.ParseInt(ddlMShowDetail.SelectedValue, 5);

            OBJ.Width = ComUtls.ParseInt(txtWidth.Text, 0);
            OBJ.Height = ComUtls.ParseInt(txtHeight.Text, 0);

            // A blank or zero size takes the MobileConfig default. For example, an empty width box
            // with MHelpListW of "200" stores 200, while a non-numeric default stores 0.
            if (OBJ.Width == 0)
                OBJ.Width = ComUtls.ParseInt(MobileConfig.MHelpListW, 0);
            if (OBJ.Height == 0)
                OBJ.Height = ComUtls.ParseInt(MobileConfig.MHelpListH, 0);
            OBJ.TempPath = hdPcDiretorie.Value + AdminTools.Separate + hdDiretorie.Value;

            GetOtherFieldValue(OBJ);
        }
        protected virtual void ReadObject()
        {

            OBJ = DbSession.Default.Get<tbHelpColumn>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, ColumnTitle, SaveObject);
        }


        protected static readonly ColumnType columnType = ColumnType.HelpColumn;
        protected string str_type = columnType.ToString().ToLower(); 
       
        protected virtual void SaveObject()
        {

            FillObject();

            // A positive result counts as saved; otherwise everything up to the notification is
            // skipped.
            int iResult = DbSession.Default.Save(OBJ);
            if (iResult > 0)
            {
                ReadObject();//下面动作中用到了OBJ对象
                ImagePath = OBJ.PhotoPath;

                // Image regeneration and the template-store update run only for edits, not for new
                // or copied columns.
                if (OID > 0 && OAction != "copy")
                {
                    int iDefauleWidth = ComUtls.ParseInt(MobileConfig.MHelpListW, 0);
                    int iDefauleHeight = ComUtls.ParseInt(MobileConfig.MHelpListH, 0);

                    //得到手机原宽高
                    int oldWidth = ComUtls.ParseInt(txtWidth1.Value, iDefauleWidth);
                    int oldHeight = ComUtls.ParseInt(txtHeight1.Value, iDefauleHeight);

                    int newWidth = OBJ.Width;
                    int newHeight = OBJ.Height;
                    if (oldWidth != newWidth || oldHeight != newHeight)
                    {

                        if (!string.IsNullOrEmpty(ImagePath))
                        {
                            // For a column photo "/up/a.png" at 150x100, the copy
                            // "/up/a.png_150X100.jpg" is written beneath the physical /Mobile/
                            // folder.
                            string mobilePath = ImagePath + "_" + newWidth + "X" + newHeight + ".jpg";
                            string oldVirtaulPath = Server.MapPath(ImagePath); ;
                            if (File.Exists(oldVirtaulPath))
                            {
                                //创建文档图片
                                IXTEZO.Mobile.Config.ImageHelper.MakeSmallImage(oldVirtaulPath, Server.MapPath("/Mobile/") + mobilePath, newWidth, newHeight);
                            }

                        }

                        // Fetches every help item in this column with a non-empty photo path so
                        // their mobile copies can be rebuilt.
                        var predicate = VW_Help._.PhotoPath != "" && VW_Help._.ColumnID == OBJ.ID;
                        DataTable dtL = DbSession.Default.From<VW_Help>().Select(
                          VW_Help._.PhotoPath,
                          VW_Help._.ColumnID,
                         VW_Help._.ID,
                          VW_Help._.MobilePath
                            ).Where(predicate).ToDataTable();

                        if (dtL != null && dtL.Rows.Count > 0)
                        {
                            string extendName = ".jpg";


                            foreach (DataRow dr in dtL.Rows)
                            {
                                // This local ImagePath shadows the field of the same name, so
                                // inside the loop it is the item's photo, not the column's.
                                string ImagePath = dr["PhotoPath"].ToString();
                                // Remote photos (paths starting with http) and photos missing on
                                // disk are skipped.
                                if (!string.IsNullOrEmpty(ImagePath) && !ImagePath.StartsWith("http"))
                                {


                                    string oldVPath = Server.MapPath(ImagePath);
                                    bool exists = File.Exists(oldVPath);
                                    if (exists)
                                    {
                                        // For PhotoPath "/up/b.jpg", old 120x80 and new 150x100,
                                        // "/Mobile/up/b.jpg_120X80.jpg" is deleted if present and
                                        // "/Mobile/up/b.jpg_150X100.jpg" is written.
                                        string newVPath = "/Mobile" + ImagePath + "_" + newWidth + "X" + newHeight + extendName;
                                        string newVPath_Map = Server.MapPath(newVPath);

                                        string mVirPath = "/Mobile" + ImagePath + "_" + oldWidth + "X" + oldHeight + extendName;
                                        string mVirPath_Map = Server.MapPath(mVirPath);
                                        if (File.Exists(mVirPath_Map))
                                        {
                                            File.Delete(mVirPath_Map);
                                        }
                                        IXTEZO.Mobile.Config.ImageHelper.MakeSmallImage(oldVPath, newVPath_Map, newWidth, newHeight);
                                    }
                                }
                            }
                        }

                    }
                     

                    HiddenField HidDefaultTemplate = FindControl("hdDefaultTemplate") as HiddenField;
                    if (HidDefaultTemplate != null)
                    {
                        // The whole extension list is read and matched on both id and column type,
                        // so an entry of another column type with the same id is not picked.
                        var ColumnList = ColumnExtendXMLTools.Deserialize();
                        ColumnExtend ColumnInfo = ColumnList.Find(c => c.ID == OBJ.ID && c.UrlType == columnType);
                        if (ColumnInfo == null)
                        {
                            // A missing entry is added with zero sizes and an empty
                            // DefaultTemplate, and the full list is written through CreateInfo. An
                            // existing entry only has its mobile template changed through
                            // UpdateInfo.
                            ColumnInfo = new ColumnExtend();
                            ColumnInfo.Height = 0;
                            ColumnInfo.DefaultTemplate = string.Empty;
                            ColumnInfo.DefaultMcTemplate = HidDefaultTemplate.Value.Trim();
                            ColumnInfo.Height = 0;
                            ColumnInfo.ID = OBJ.ID;
                            ColumnInfo.UrlType = columnType;
                            ColumnInfo.Width = 0;

                            ColumnList.Add(ColumnInfo);
                            ColumnExtendXMLTools.CreateInfo(ColumnList);

                        }
                        else
                        {
                            ColumnInfo.DefaultMcTemplate = HidDefaultTemplate.Value.Trim();
                            ColumnExtendXMLTools.UpdateInfo(ColumnInfo);
                        }
                    }
                }
            }
            // Runs whatever the save result, so a failed save is reported too.
            SaveObjectNotify(iResult, ColumnTitle);
        }

        #endregion
    }
}
