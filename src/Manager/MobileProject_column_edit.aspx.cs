/*
 * Edits the mobile display settings of an existing project column row. On the first load it reads
 * the row by OID and fills the detail-mode dropdown, the width and height boxes, hidden copies of
 * the original size, and the PC and mobile template paths. On submit, FillObject rebuilds the
 * entity from those controls, it is saved and read back, and the new size is compared with the
 * hidden original size. If the size changed, resized copies of the column image and of each
 * project photo under the column are regenerated. The column tree cache is then cleared.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Admin.Tools;
using static IXTEZO.ComUtls;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Mobile.Config;
using System.IO;
using System.Data;


namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// The four permission overrides all return the same identifier. ItemName and TableName label
    /// and locate the edited table for the base page.
    /// </summary>
    public class MobileProject_column_edit : AdminPageSet
    {
        protected tbProjectColumn OBJ;
        protected tbExpandURL URLOBJ;
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtWidth;//宽度
        protected TextBox txtHeight;//高度
        /// <summary>
        /// These hold the width and height as loaded. They survive the postback, so SaveObject can
        /// tell whether the size was edited.
        /// </summary>
        protected HiddenField txtWidth1;//原宽度
        protected HiddenField txtHeight1; //原高度
        protected DropDownList ddlMShowDetail;
        protected HiddenField  hdDiretorie;//手机栏目路径
        protected HiddenField hdPcDiretorie;//PC栏目路径
        protected Button btnSave;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm Form2; //手机自定义栏目编辑页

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

        protected override string ItemName
        {
            get
            {
                return "方案服务分类";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbProjectColumn";
            }
        }

        protected string ColumnTitle = string.Empty;
        protected string ImagePath = string.Empty;
        #region protected void Page_Load(object sender, EventArgs e) ...
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                SetupObject();
            }
        }
        #endregion

        #region protected virtual void SetupObject() 初始化
        /// <summary>
        /// 初始化面板内容
        /// </summary>
        protected virtual void SetupObject()
        {
            #region /*** 实例化对象 ***/
            // When adding a column (OID below 1), the controls keep their markup defaults.
            if (OID < 1) { return; } //如果要修改的对象不存在，则返回
            ReadObject(); //读取对象(该对象可以从父类的对象读取)
            #endregion
            // ColumnTitle and ImagePath are plain fields set on the first load; SaveObject reads
            // ImagePath again from the saved row.
            ColumnTitle = OBJ.Title;
            ImagePath = OBJ.PhotoPath;

            ComUtls.SetSelectedItemByValue(ddlMShowDetail, OBJ.MShowDetail);////手机详情查看方式
            txtWidth.Text = OBJ.Width.ToString();
            txtHeight.Text = OBJ.Height.ToString(); 

            //保存原有尺寸
            txtWidth1.Value = OBJ.Width.ToString();
            txtHeight1.Value = OBJ.Height.ToString();
          
            // TempPath stores the PC path, then AdminTools.Separate, then the mobile path. For
            // example, "p" + Separate + "m" gives dirs[0] "p" and dirs[1] "m". With only one part,
            // the mobile field is left unchanged. FillObject writes the value back in the same
            // order.
            string[] dirs = StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (dirs != null && dirs.Length > 0) {
                hdPcDiretorie.Value = dirs[0]; //pc端路径
                if (dirs.Length > 1) {
                    hdDiretorie.Value = dirs[1]; //手机路径
                }
            }
            SetOtherFieldValue(OBJ);
            
        }
        #endregion

        #region protected virtual void FillObject() ...
        protected virtual void FillObject()
        {
            #region /*** 实例化对象 初始化字段***/
            // For an edit, a fresh entity gets the existing ID and is attached before saving. For
            // a new record, or when OAction is "copy", it is saved without an ID.
            OBJ = new tbProjectColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            // A non-numeric selection falls back to 1.
            OBJ.MShowDetail = ddlMShowDetail.SelectedValue.ParseInt(1);//手机查看详情方式
            OBJ.Width = txtWidth.Text.ParseInt();//手机列表方式
            OBJ.Height = txtHeight.Text.ParseInt();//手机列表方式
            // A blank, non-numeric or zero size is replaced by the configured mobile list size.
            // For example, an empty width box yields 0, so MobileConfig.MProjectListW is used.
            if (OBJ.Width == 0)
            {
                OBJ.Width = MobileConfig.MProjectListW.ParseInt();
            }
            if (OBJ.Height == 0)
            {
                OBJ.Height = MobileConfig.MProjectListH.ParseInt();
            }
            // Empty hidden fields still produce a value containing only the separator.
            OBJ.TempPath = hdPcDiretorie.Value + AdminTools.Separate + hdDiretorie.Value;

            GetOtherFieldValue(OBJ);
            #endregion
        }
        #endregion

        #region protected void ReadObject() ...
        protected virtual void ReadObject()//生成手机自定义栏目属性
        {
            OBJ = DbSession.Default.Get<tbProjectColumn>(OID);

            if (OBJ == null)
            {
                RedirectErrorPage("对象({0})不存在。".FormatWith(OID));
            }
        }
        #endregion

        #region protected virtual void btnSubmit_Click(object sender, EventArgs e) ...
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // SaveObject runs through the base editor-button handler. The cached column tree is
            // set to null afterwards.
            ActionEditorButton_Click(sender, e, ColumnTitle, new DeliBindBatch(SaveObject));
            //清除缓存
            OCache.ProjectColumnTree = null;
        }
        #endregion

        #region protected virtual void SaveObject() ...
        protected virtual void SaveObject()
        {
            FillObject();
            // The row count returned by Save is passed to SaveObjectNotify at the end.
            int num = DbSession.Default.Save(OBJ);
           
            ReadObject();
            ReadObject(); //(重新)从数据库中读取，以便获取由数据库上自动生成的主键值
            // ImagePath comes from the row as read back after saving, not from the first-load
            // field.
            ImagePath = OBJ.PhotoPath;
            //修改栏目属性关键信息后，调整图片 尺寸
            if (OID > 1 && OAction != "copy") {
                // The configured list size is the fallback if the hidden original size does not
                // parse. For example, an empty hidden width with a configured width of 300 makes
                // curW 300.
                string width = MobileConfig.MProjectListW.ParseInt(0).ToString();
                string height = MobileConfig.MProjectListH.ParseInt(0).ToString();
                int curW = txtWidth1.Value.ParseInt(width.ParseInt()); //修改前宽度
                int curH = txtHeight1.Value.ParseInt(height.ParseInt());
                int curWidth = OBJ.Width; //当前宽度
                int curHeight = OBJ.Height; //当前高度
                // Images are regenerated only when the width or height differs from the value
                // loaded on the first request.
                if (curW != curWidth || curH != curHeight) {
                    //修改栏目图片 尺寸
                    string  filedPath, mapFilePath, smallFileName, mapSmallFilePath;
                    if (!string.IsNullOrEmpty(ImagePath)) {
                        // The column thumbnail name is the image path plus "_WxH.jpg". For
                        // example, "/up/a.jpg" at 200x150 becomes "/up/a.jpg_200X150.jpg". It is
                        // built from the mapped original into the mapped /Mobile/ folder.
                        smallFileName = ImagePath + "_" + curWidth + "X" + curHeight + ".jpg";
                        mapFilePath = Server.MapPath(ImagePath);
                        if (File.Exists(mapFilePath)) {
                            ImageHelper.MakeSmallImage(mapFilePath, Server.MapPath("/Mobile/") + smallFileName, curWidth, curHeight);
                        }
                    }


                    //修改项目图片
                    DataTable dt = DbSession.Default.From<VW_Project>()
                        .Select(VW_Project._.PhotoPath,VW_Project._.ID, VW_Project._.MobilePath)
                           .Where(VW_Project._.PhotoPath != "" && VW_Project._.ColumnID == OBJ.ID).ToDataTable();
                    // The query returns this column's projects whose PhotoPath is not empty.
                    if (dt != null && dt.Rows.Count > 0) {
                        string ExtName = ".jpg";
                        foreach (DataRow row in dt.Rows) {
                            string filepath = row["PhotoPath"].ToString();
                            // Paths starting with "http" point elsewhere and are skipped. Only
                            // local files that exist are resized.
                            if (!string.IsNullOrEmpty(filepath) && !filepath.StartsWith("http")) {
                                mapFilePath = Server.MapPath(filepath);
                                if (File.Exists(mapFilePath)) {
                                    // The new-size path is mapped before smallFileName is reused
                                    // for the old-size name. For example, "/p/x.png" going from
                                    // 100x80 to 200x150 deletes "/Mobile/p/x.png_100X80.jpg" and
                                    // creates "/Mobile/p/x.png_200X150.jpg".
                                    smallFileName = "/Mobile" + filepath + "_" + curWidth + "X" + curHeight +ExtName;
                                    mapSmallFilePath = Server.MapPath(smallFileName);
                                     //删除原小图
                                   
                                    smallFileName = "/Mobile" + filepath + "_" + curW + "X" + curH + ExtName;
                                    filedPath = Server.MapPath(smallFileName);
                                    if (File.Exists(filedPath)) {
                                        File.Delete(filedPath);
                                    }
                                    //建新小图
                                    ImageHelper.MakeSmallImage(mapFilePath, mapSmallFilePath, curWidth, curHeight);
                                }
                            }
                        }
                    }
                }
            }
            SaveObjectNotify(num, ColumnTitle);
          
        }
        #endregion

        /// <summary>
        /// These are typed accessors for the request's profile and application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
