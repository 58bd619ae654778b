/*
 * Edits the mobile settings of a product column: list image width and height, detail display mode,
 * and two directory values stored together in TempPath. On first load SetupObject reads the record
 * into the controls. It also copies the loaded sizes into hidden fields so a postback can detect a
 * change. On submit, SaveObject builds the entity through FillObject and saves it. When an
 * existing column's size changed, it regenerates the resized mobile copies of the column image and
 * of every product image in the column, deleting the old-size product copies. The product column
 * tree cache is cleared after each submit.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Mobile.Config;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
    public class MobileProduct_column_edit : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// Shared by ReadObject, FillObject and SaveObject; each of them replaces it.
        /// </summary>
        protected IXTEZO.Entities.tbProductColumn OBJ;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtWidth;
        protected System.Web.UI.WebControls.TextBox txtHeight;
        /// <summary>
        /// Hidden copies of the size as loaded, compared against the new size in SaveObject.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField txtWidth1;
        protected System.Web.UI.WebControls.HiddenField txtHeight1;
        protected System.Web.UI.WebControls.DropDownList ddlMShowDetail;
        protected System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }

        protected override string ItemName { get { return "产品分类"; } }
        protected override string TableName { get { return "tbProductColumn"; } }
        protected string ColumnTitle = string.Empty;
        protected string ImagePath = string.Empty;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                SetupObject();
            }
        }

        protected virtual void SetupObject()
        {
            // An OID below 1 means a new column, so the controls keep their defaults.
            if (OID < 1)
                return;

            ReadObject();
            ColumnTitle = OBJ.Title;
            ImagePath = OBJ.PhotoPath;

            txtWidth.Text = OBJ.Width.ToString();
            txtHeight.Text = OBJ.Height.ToString();
            txtWidth1.Value = OBJ.Width.ToString();
            txtHeight1.Value = OBJ.Height.ToString();
            ComUtls.SetSelectedItemByValue(ddlMShowDetail, OBJ.MShowDetail);

            // TempPath holds the PC directory, then the mobile directory, joined by
            // AdminTools.Separate; with only one part, hdDiretorie keeps its current value.
            string[] arr = StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (arr != null && arr.Length > 0)
            {
                hdPcDiretorie.Value = arr[0];
                if (arr.Length > 1)
                {
                    hdDiretorie.Value = arr[1];
                }
            }
            SetOtherFieldValue(OBJ);
        }

        protected virtual void FillObject()
        {
            OBJ = new IXTEZO.Entities.tbProductColumn();
            // For an existing record that is not being copied, the ID is attached so Save updates
            // it; new and copied columns are inserted.
            if (OID > 0 && this.OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.MShowDetail = ComUtls.ParseInt(this.ddlMShowDetail.SelectedValue, 1);
            OBJ.Width = ComUtls.ParseInt(this.txtWidth.Text, 0);
            OBJ.Height = ComUtls.ParseInt(this.txtHeight.Text, 0);
            // A blank, unparsable or zero width or height is replaced by the mobile config
            // default.
            if (OBJ.Width == 0)
            {
                OBJ.Width = ComUtls.ParseInt(MobileConfig.MProductListW, 0);
            }
            if (OBJ.Height == 0)
            {
                OBJ.Height = ComUtls.ParseInt(MobileConfig.MProductListH, 0);
            }
            // Both parts are always joined, even when empty, so the split in SetupObject gets them
            // back in the same positions.
            OBJ.TempPath = hdPcDiretorie.Value + AdminTools.Separate + hdDiretorie.Value;
            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            // If the column is missing, the page redirects to the error page with the requested
            // ID.
            OBJ = DbSession.Default.Get<tbProductColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // SaveObject is passed as the callback, and the tree cache is cleared after the call
            // returns.
            ActionEditorButton_Click(sender, e, this.ColumnTitle, SaveObject);
            OCache.ProductColumnTree = null;
        }



        protected virtual void SaveObject()
        {
            FillObject();
            int rlt = DbSession.Default.Save(OBJ);
            if (rlt > 0)
            {

                // Re-reads the saved row to get PhotoPath, which this form does not edit.
                ReadObject();
                ImagePath = OBJ.PhotoPath;
                // Resizing runs only when OID is above 1 and the action is not a copy.
                if (OID > 1 && this.OAction != "copy")
                {
                    int w = ComUtls.ParseInt(MobileConfig.MProductListW, 0);
                    int h = ComUtls.ParseInt(MobileConfig.MProductListH, 0);
                    // An empty hidden field falls back to the config default. For example, hidden
                    // 200/150 against a new 240/180 counts as a change.
                    int oldW = ComUtls.ParseInt(txtWidth1.Value, w);
                    int oldH = ComUtls.ParseInt(txtHeight1.Value, h);
                    int newW = OBJ.Width;
                    int newh = OBJ.Height;
                    if (oldW != newW || oldH != newh)
                    {
                        //更新图片大小
                        //更新栏目图片
                        string imgPath;
                        string dirPath;
                        if (!string.IsNullOrEmpty(ImagePath))
                        {
                            // For ImagePath "/up/c.png" at 240x180, this writes
                            // "/up/c.png_240X180.jpg" under the mapped /Mobile/ folder; the source
                            // must exist on disk.
                            imgPath = ImagePath + "_" + newW + "X" + newh + ".jpg";
                            dirPath = Server.MapPath(ImagePath);
                            if (System.IO.File.Exists(dirPath))
                            {
                                ImageHelper.MakeSmallImage(dirPath,
                                                           Server.MapPath("/Mobile/") +
                                                           imgPath, newW, newh);
                            }
                        }

                        //更新产品图片
                        var DT = DbSession.Default.From<VW_Product>().Select(VW_Product._.PhotoPath, VW_Product._.ID, VW_Product._.MobilePath)
                            .Where(VW_Product._.PhotoPath != "" && VW_Product._.ColumnID == OBJ.ID).
                            ToDataTable();
                        // The query above selects the products of this column whose PhotoPath is
                        // not empty.
                        if (DT != null && DT.Rows.Count > 0)
                        {
                            string pdtHouzui = ".jpg";

                            foreach (DataRow dr in DT.Rows)
                            {
                                string photoPath = dr["PhotoPath"].ToString();
                                // Absolute http URLs are skipped because they cannot be mapped to
                                // a local file.
                                if (!string.IsNullOrEmpty(photoPath) && !photoPath.StartsWith("http"))
                                {
                                    string wPath = Server.MapPath(photoPath);
                                    bool isExit = System.IO.File.Exists(wPath);
                                    if (isExit)
                                    {
                                        // For "/up/p.jpg" going from 200x150 to 240x180,
                                        // "/Mobile/up/p.jpg_200X150.jpg" is deleted and
                                        // "/Mobile/up/p.jpg_240X180.jpg" is created from the
                                        // original.
                                        string newPath = "/Mobile" + photoPath + "_" + newW + "X" + newh +
                                                         pdtHouzui;
                                        string newPathW = Server.MapPath(newPath);

                                        string oldPath = "/Mobile" + photoPath + "_" + oldW + "X" + oldH +
                                                         pdtHouzui;
                                        string oldPathW = Server.MapPath(oldPath);
                                        //删除旧文件
                                        if (System.IO.File.Exists(oldPathW))
                                        {
                                            System.IO.File.Delete(oldPathW);
                                        }
                                        ImageHelper.MakeSmallImage(wPath, newPathW, newW, newh);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs whether or not the save succeeded; rlt tells the notifier which message to
            // show.
            this.SaveObjectNotify(rlt, this.ColumnTitle);

        }
    }
}
