/*
 * Provides the admin form for creating, editing or copying a product category (tbProductColumn).
 * The form also carries its extended-URL record, its attribute list and its desktop and mobile
 * template directories. On the first request, new categories get default directories and time,
 * while existing ones are read and copied into the controls; the root category is refused. On
 * submit, FillObject builds the entity from the controls and saves it. If the save succeeds, an
 * extended-URL row is saved for the category's SID and the attribute repeater is rebound.
 * FillObject loads URLOBJ when updating, and SaveObject later uses it.
 */
namespace IXTEZO.Web.Manager {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using BlueCrystal.Data;
    using IXTEZO;
    using IXTEZO.Utls;
    using IXTEZO.Web.API;
    using ManagerUserControl;
    using IXTEZO.Web.UI;
    using IXTEZO.Entities;
    using IXTEZO.Admin.Tools;





    public partial class product_column_edit : IXTEZO.Web.UI.AdminPageSet {
        protected IXTEZO.Entities.tbProductColumn OBJ;
        /// <summary>
        /// Filled in FillObject only when an existing category is updated; SaveObject passes it to
        /// FillExpandURL.
        /// </summary>
        protected IXTEZO.Entities.tbExpandURL URLOBJ;
        protected override string ItemName { get { return "产品分类"; } }
        protected override string TableName { get { return "tbProductColumn"; } }

        protected void Page_Load(object sender, System.EventArgs e) {
            if (!this.IsPostBack) {
                if (this.OID < 1) {
                    //添加
                    this.btnDel.Visible = false;
                    // New categories start with the configured product HTML target path.
                    this.txtDirectory.Text = OConfig.Common.ProductHtmlTargetPath;//产品默认生成路径及目录
                    this.txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    String cckey = "productdiretorie";
                    // The "productdiretorie" key is looked up in the web config and the mobile
                    // settings; each value seeds its hidden field only when it is non-empty.
                    String skekey = NVEngine.Tools.NewTools.GetAppWebConfig(cckey);
                    if (!string.IsNullOrEmpty(skekey)) {
                        this.hdproductdiretorie.Value = skekey;
                    }
                    skekey = NVEngine.Tools.NewTools.GetMobileGlobal(cckey);
                    if (!string.IsNullOrEmpty(skekey)) {
                        this.hdmobileproductdiretorie.Value = skekey;
                    }
                }
                this.FillRanking();
                this.BindSystemMenus();
                this.SetupObject();
            }
            // Called on every request, postbacks included, with the same sender and event
            // arguments.
            this.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        protected virtual void SetupObject() {
            if (this.OID < 1) return;
            this.ReadObject();
            // A ParentID of 0 marks the root category, which this form refuses. The return stops
            // the controls from being filled if the redirect does not end the request.
            if (OBJ.ParentID == 0) {
                this.RedirectErrorPage("禁止对根操作进行操作！");
                return;
            }
            if (this.OAction == "copy") {
                OBJ.InputTime = DateTime.Now; //复制栏目时InputTime为当前时间
            }
            this.rdoEnableYes.Checked = OBJ.Enable;
            this.rdoEnableNo.Checked = !this.rdoEnableYes.Checked;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            // The "has URL" radio is chosen from whether the stored URL is non-empty.
            this.rurlYes.Checked = !String.IsNullOrEmpty(OBJ.URL);
            this.rurlNo.Checked = !this.rurlYes.Checked;
            this.txtMetaDescription.Text = OBJ.MetaDescription;
            this.txtMetaKeyword.Text = OBJ.MetaKeyword;
            this.txtPageTitle.Text = OBJ.PageTitle;
            this.chkIsFullScreen.Checked = OBJ.isFullScreen;
            this.txtBannerAlt.Text = OBJ.BannerAlt;
            this.txtBannerURL.Text = OBJ.BannerURL;
            this.hdBannerPath.Value = OBJ.BannerPath;
            this.txtTitle.Text = OBJ.Title;
            this.txtTitleKeyword.Text = OBJ.TitleKeyword;
            this.txtURL.Text = OBJ.URL;
            this.txtFileName.Text = OBJ.ExpandURL;
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(this.cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            this.hdIco.Value = OBJ.Icon;
            this.hdPhotopath.Value = OBJ.PhotoPath;
            this.txtExtendTag.Text = OBJ.ExtendTag;
            this.txtDefaultTag.Text = OBJ.DefaultTag;
            this.chkIsBest.Checked = OBJ.isBest;
            this.chkIsCommend.Checked = OBJ.isCommend;
            this.chkIsTop.Checked = OBJ.isTop;
            ComUtls.SetSelectedItemByValue(this.ddlMenus, OBJ.ParentID.ToString());
            if (OBJ.Directory == string.Empty || OBJ.Directory == "") {
                this.txtDirectory.Text = OConfig.Common.ProductHtmlTargetPath;
            } else {
                this.txtDirectory.Text = OBJ.Directory;
            }
            // Slashes are trimmed for display; FillObject adds them back when saving.
            this.txtDirectory.Text = this.txtDirectory.Text.Trim(new char[] { '/' });
            this.RelevantNews.Value = OBJ.MsgNewsIDs;
            this.RelevantProducts.Value = OBJ.MsgProductIDs;
            this.rIsShowDescYes.Checked = OBJ.isShowDesc;
            this.rIsShowDescNo.Checked = !this.rIsShowDescYes.Checked;
            this.hidFileName.Value = OBJ.ExpandURL;
            // A copy clears the file-name fields so the new category does not reuse the source's
            // extended URL.
            if (this.OAction == "copy") {
                this.hidFileName.Value = string.Empty;
                this.txtFileName.Text = string.Empty;
            }
            hdproductdiretorie.Value = OBJ.TempPath;
            string nParam = OBJ.TempPath;
            // TempPath holds the desktop and mobile template directories joined by
            // AdminTools.Separate, matching how FillObject writes it. The first part goes to
            // hdproductdiretorie and the second part, if any, goes to hdmobileproductdiretorie.
            string[] arrParam = StringUtls.Split(nParam, AdminTools.Separate);
            if (arrParam != null && arrParam.Length > 0) {
                this.hdproductdiretorie.Value = arrParam[0];
                if (arrParam.Length > 1) {
                    this.hdmobileproductdiretorie.Value = arrParam[1];
                }
            }

            // txtPageSize is looked up at run time because the markup may not contain it; without
            // it the loaded object's PageSize is set to 0.
            TextBox PageSize = this.FindControl("txtPageSize") as TextBox;
            if (PageSize != null) {
                PageSize.Text = OBJ.PageSize.ToString();
            } else {
                OBJ.PageSize = 0;
            }
            SetAttributes(OBJ.Attribute);
            this.txtShortDesc.Value = OBJ.ShortDesc;
            this.SetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// Rebinds the attribute repeater from a comma-separated ID list. The list is cleared
        /// first, so an empty or null Attribute leaves no rows shown.
        /// </summary>
        private void SetAttributes(string Attribute) {
            string[] ids = null;
            this.AttributeRPT.Controls.Clear();
            if (!string.IsNullOrEmpty(Attribute)) {
                string _att = Attribute.Trim(new char[] { ',' });
                string[] ids_ = _att.Split(new char[] { ',' });
                ids = ids_;
                if (ids_ != null && ids.Length > 0) {
                    Attribute = Attribute.Trim().Trim(new char[] { ',' });
                    // Entries are trimmed and only all-digit entries are kept. For example, ",3,
                    // 7x,9," becomes "3,9"; if no entry is numeric, nothing is bound.
                    Attribute = string.Join(",", ids.Select(id => id.Trim()).Where(id => System.Text.RegularExpressions.Regex.IsMatch(id, @"^\d+$")).ToArray());
                    if (!string.IsNullOrEmpty(Attribute)) {
                        // Ordering by list position is used unless the config value is exactly
                        // "false".
                        bool _IsOrder = !NVEngine.Tools.NewTools.GetAppWebConfig("ProductAttributeOrderByCharIndex").Equals("false");
                        if (_IsOrder) {
                            // CHARINDEX finds where ",ID," occurs inside ",list,", so rows come
                            // back in the order they were listed. For example, "12,5" returns 12
                            // then 5. This branch does not filter on Enable.
                            DataTable dtTemp = DbSession.Default.FromSql(String.Format("select * from tbProductAttributeColumn where ID in({0}) order by CHARINDEX(',' + cast(ID AS varchar)+',',',{0},',0) asc", Attribute)).ToDataTable();
                            if (dtTemp.Rows.Count > 0) {
                                this.AttributeRPT.DataSource = dtTemp;
                                this.AttributeRPT.DataBind();
                            }
                            return;
                        } else {
                            // This branch keeps only enabled attributes and orders them by OrderID
                            // and then by InputTime, not by list position.
                            DataTable dt = DbSession.Default.From<tbProductAttributeColumn>()
                                .Where(tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ID.In(ids))
                                .OrderBy(tbProductAttributeColumn._.OrderID.Asc && tbProductAttributeColumn._.InputTime.Asc).ToDataTable();
                            if (dt.Rows.Count > 0) {
                                this.AttributeRPT.DataSource = dt;
                                this.AttributeRPT.DataBind();
                            }
                        }
                    }
                }
            }
        }

        protected virtual void FillObject() {
            OBJ = new tbProductColumn();
            // A positive OID that is not a copy attaches the existing ID so the save updates that
            // row. New records and copies instead get the defaults below and are inserted.
            if (this.OID > 0 && this.OAction != "copy") {
                OBJ.ID = this.OID;
                OBJ.Attach();
                // The existing "product" extended-URL row for this category is attached only when
                // it has an ID and a non-empty ExpandURL.
                URLOBJ = DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == this.OID && tbExpandURL._.UrlType == "product");
                if (URLOBJ != null && URLOBJ.ID > 0 && URLOBJ.ExpandURL.Length > 0) URLOBJ.Attach();
            } else {
                //初始化一些数据
                OBJ.MShowDetail = 1;
                // If the mobile list width or height setting cannot be parsed, it falls back to
                // 130.
                OBJ.Width = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MProductListW, 130); //默认为130
                OBJ.Height = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MProductListH, 130); //默认为130
            }
            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.rdoEnableYes.Checked;
            OBJ.InputTime = this.InputTime;
            // Full-width commas are replaced with ASCII commas so tag and meta lists split on one
            // separator.
            OBJ.DefaultTag = this.txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.Discount = 10;
            OBJ.MetaDescription = this.txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = this.txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = this.txtPageTitle.Text.Trim().Replace("，", ",");
            // If the selected parent value cannot be parsed, it falls back to 1.
            OBJ.ParentID = ComUtls.ParseInt(this.ddlMenus.SelectedValue, 1);
            OBJ.PhotoName = string.Empty;
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim(); //产品分类主题图
            OBJ.ShortDesc = this.txtShortDesc.Value;
            OBJ.Title = this.txtTitle.Text.Trim();
            OBJ.TitleKeyword = this.txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.URL = this.txtURL.Text.Trim();
            OBJ.ExpandURL = this.txtFileName.Text.Trim();
            OBJ.Icon = this.hdIco.Value.Trim();

            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.MsgTags = this.txtDefaultTag.Text.Replace("，", ",");
            OBJ.ExtendTag = this.txtExtendTag.Text.Replace("，", ",");
            OBJ.isShowSubFolder = false;
            OBJ.isShowMsg = false;
            OBJ.MsgNewsIDs = this.RelevantNews.Value;
            OBJ.MsgProductIDs = this.RelevantProducts.Value;
            OBJ.isShowAD = false;
            OBJ.ADKeyword = string.Empty;
            OBJ.BrankName = string.Empty;
            OBJ.isShowCommend = false;

            OBJ.Directory = this.txtDirectory.Text.Trim();
            if (string.IsNullOrEmpty(OBJ.Directory)) {
                OBJ.Directory = OConfig.Common.ProductHtmlTargetPath;
            } else {
                // Outer slashes are trimmed, and every character other than ASCII letters, digits,
                // '/', '_', '-' and CJK ideographs is removed before the result is wrapped in
                // slashes. For example, "/pro ducts/a$b/" becomes "/products/ab/".
                OBJ.Directory = "/" + System.Text.RegularExpressions.Regex.Replace(OBJ.Directory.Trim(new char[] { '/' }), @"[^a-zA-Z0-9/_\-\u4e00-\u9fa5]", "").Trim() + "/";
            }

            TextBox PageSize = this.FindControl("txtPageSize") as TextBox;
            if (PageSize != null) {
                // If the page size is blank or not numeric, it becomes 20.
                OBJ.PageSize = ComUtls.ParseInt(PageSize.Text.Trim(), 20);
            }
            OBJ.isTop = this.chkIsTop.Checked;
            OBJ.isCommend = this.chkIsCommend.Checked;
            OBJ.isBest = this.chkIsBest.Checked;
            // This value is replaced below by the rIsShowDescYes state, which is what gets saved.
            OBJ.isShowDesc = this.rdoEnableYes.Checked;
            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(this.cblAuthority);
            OBJ.isFullScreen = this.chkIsFullScreen.Checked;
            OBJ.BannerAlt = this.txtBannerAlt.Text.Trim();
            OBJ.BannerURL = this.txtBannerURL.Text.Trim();
            OBJ.BannerPath = this.hdBannerPath.Value.Trim();
            // The attribute IDs come from the posted "attrid" form field, not from a server
            // control.
            OBJ.Attribute = this.RF("attrid").Trim();
            // The two directories are joined with AdminTools.Separate so SetupObject can split
            // them back in the same order.
            OBJ.TempPath = hdproductdiretorie.Value.Trim() + AdminTools.Separate + hdmobileproductdiretorie.Value.Trim();
            OBJ.isShowDesc = this.rIsShowDescYes.Checked;
            this.GetOtherFieldValue(OBJ);
        }
        protected virtual void ReadObject() {
            OBJ = DbSession.Default.Get<tbProductColumn>(this.OID);
            if (OBJ == null) {
                RedirectErrorPage(string.Format("对象({0})不存在。", this.OID));
            }
        }
        protected virtual void BindSystemMenus() {
            this.DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.PRODUCT.ToString());
            if (this.OID > 0 && this.OAction != "copy") {
                // The ID is padded to four digits, for example 27 becomes "0027". Every row whose
                // sid contains that text is filtered out of the parent list, which removes the
                // category being edited.
                string sid = this.OID.ToString().PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + sid + "%'";
            }
            ComUtls.BindDataToDropDownList(this.ddlMenus, this.DT.DefaultView, "ReName", "ID");
            // The first dropdown item is relabelled as the product root.
            this.ddlMenus.Items[0].Text = "产品根目录";

            this.DT = OCache.UserGroup;
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(this.cblAuthority, this.DT.DefaultView, "Title", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e) {
            // Called with the button and current OID before the editor action saves the category.
            OConfig2.PrivateSet.DeleteExpandURLButton(sender, this.OID, ColumnType.PRODUCT);
            this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), this.SaveObject);
            // Removes the "SelectRelevantProduct" cache entry after the editor action returns.
            AdminTools.RemoveCache<DataTable>("SelectRelevantProduct");//移除
        }
        protected virtual void SaveObject() {
            this.FillObject();
            int ReturnValue = DbSession.Default.Save(OBJ);
            // The follow-up steps run only when Save reports a positive result.
            if (ReturnValue > 0) {
                string sid = ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, ColumnType.PRODUCT);
                // An extended-URL row is written only when the category has a SID and a non-empty
                // file name. URLOBJ is passed so an attached existing row can be reused.
                if (sid.Length > 0 && OBJ.ExpandURL.Trim().Length > 0) {
                    DbSession.Default.Save(OConfig2.PrivateSet.FillExpandURL(sid, "product", OBJ.Title, OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage, URLOBJ));
                }
                // Rebinding from the saved attribute string keeps the repeater in step with what
                // was stored.
                this.SetAttributes(OBJ.Attribute);
                this.SaveObjectNotify(ReturnValue, this.txtTitle.Text.Trim());
            }
        }
    }
}
