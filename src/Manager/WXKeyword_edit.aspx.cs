/*
 * Edits one keyword reply row of tbWeiXinKeyWord, bound to the WeChat user id of the current
 * session. On first load, Page_Load prepares the form: it hides delete for new rows and locks the
 * title and keys of that user's default keyword. SetupObject then copies the row that ReadObject
 * placed in OBJ into the controls and the base Enable, Ranking and InputTime properties. On
 * submit, btnSubmit_Click passes SaveObject to the base editor action; SaveObject rebuilds OBJ
 * from the form in FillObject and saves it. The delete handler refuses any row that is the lowest
 * id of its uid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 编辑单元
    /// </summary>
    public class WXKeyword_edit : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// 对象
        /// </summary>
        protected tbWeiXinKeyWord OBJ;

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// All four permission ids return the same value, so viewing, deleting, updating and
        /// inserting are gated by one permission.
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
        #region 改变单元
        /// <summary>
        /// 单位名称
        /// </summary>
        protected override string ItemName
        {
            get { return "微信关键词"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbWeiXinKeyWord"; }
        }
        /// <summary>
        /// 加载网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new row, so there is nothing to delete yet, the time
                // defaults to now and hits start at "0".
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    InputTime = DateTime.Now;
                    txtHits.Text = "0";
                }
                // The user's default keyword keeps delete hidden and its title and keys read-only;
                // FillObject later reads txtTitle.ReadOnly to skip key normalisation for this row.
                if (OID == IXTEZO.WeiXin.WeiXinTools.GetDefaultKeyWord(IXTEZO.WeiXin.WeiXinTools.GetUserSessionid()))
                {
                    //不可删除
                    this.btnDel.Visible = false;
                    txtTitle.ReadOnly = txtkeys.ReadOnly = true;
                }
                // SetupObject runs after the ranking list is filled, so the saved Ranking can
                // select an item that already exists.
                FillRanking();
                BindNewsMenus();
                SetupObject();

            }
        }

        /// <summary>
        /// 装载对象数据
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();
            // These base properties carry the shared enable, order and time fields, and FillObject
            // reads them back on save.
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;

            txtTitle.Text = OBJ.Title;
            txtHits.Text = OBJ.Hits.ToString();
            isglobal.Checked = OBJ.IsGlobal;
            txtkeys.Text = OBJ.Keys;
            // KeyType true maps to mode "1". Any other selected value means false, and FillObject
            // saves false for every value except "1".
            ddlMode.SelectedValue = OBJ.KeyType ? "1" : "2";
            // Content goes to the XZ selector only for non-text keys with stored content; an empty
            // non-text key falls through and sets the text box to that empty content.
            if (!OBJ.KeyType && !string.IsNullOrEmpty(OBJ.Content))
            {
                XZ.Value = OBJ.Content;
            }
            else
            {
                txtContent.Text = OBJ.Content;
            }
        }

        /// <summary>
        /// 从网页获取对象数据
        /// </summary>
        protected virtual void FillObject()
        {
            // OBJ is replaced with a new entity on every save. The ID is set and the entity
            // attached only when editing an existing row that is not being copied, so a copy
            // carries no source ID.
            OBJ = new tbWeiXinKeyWord();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // UID is always taken from the current session, not from the stored row, so whoever
            // saves decides the owner.
            OBJ.UID = IXTEZO.WeiXin.WeiXinTools.GetUserSessionid();
            OBJ.Title = txtTitle.Text.Trim();
            // Blank hits become 0. Other text goes through int.Parse, which throws on non-numeric
            // input such as "12a".
            OBJ.Hits = string.IsNullOrEmpty(txtHits.Text.Trim()) ? 0 : int.Parse(txtHits.Text.Trim());
            bool keytype = ddlMode.SelectedValue == "1";
            OBJ.KeyType = keytype;
            // Text mode takes the text box. Any other mode is set to "" here and then replaced by
            // XZ.Value in the block below.
            OBJ.Content = keytype ? txtContent.Text : "";
            OBJ.IsGlobal = isglobal.Checked;
            if (!keytype)
            {
                string sbError = XZ.Value;
                OBJ.Content = sbError;
            }
            string key = this.txtkeys.Text.Trim();
            // Only editable keywords are checked and wrapped; the read-only default keyword is
            // saved with its keys only trimmed.
            if (!this.txtTitle.ReadOnly)
            {
                if (key.Length == 0) RedirectErrorPage("\r\n关键词不能为空!");
                // Keys are stored with a pipe on both ends. For example, "hi|bye" has its last
                // pipe at 2 rather than 5, so it becomes "hi|bye|". Its first pipe is not at 0, so
                // it ends as "|hi|bye|". A lone "|" is left unchanged.
                if (key.LastIndexOf("|") != key.Length - 1) key = key + "|";
                if (key.IndexOf("|") != 0) key = "|" + key;
            }
            OBJ.Keys = key;

        }

        /// <summary>
        /// 获取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // A missing row sends the request to the error page with the requested id in the
            // message.
            OBJ = DbSession.Default.Get<tbWeiXinKeyWord>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        #endregion

        #region parents column! 确定父栏目
        private void BindNewsMenus()
        {
        }
        #endregion

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title is passed to the base editor action as the item label, along with
            // SaveObject as the work to run.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void SaveObject()
        {
            // FillObject must run first because Save persists whatever OBJ holds. The returned
            // count goes to SaveObjectNotify.
            FillObject();
            int i = DbSession.Default.Save(OBJ);
            SaveObjectNotify(i, txtTitle.Text.Trim());
        }

        /// <summary>
        /// 删除数据操作
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            //确定有没有默认是关键词，如果有，不删除
            string defaultKeys = "";
            // Takes the lowest id per uid as each user's default keyword, across all users rather
            // than only the session user.
            DataTable topTable = DbSession.Default.FromSql("select min(id) as id,uid from tbWeiXinKeyWord group by uid").ToDataTable();
            foreach (DataRow dr in topTable.Rows)
            {
                defaultKeys += (string.IsNullOrEmpty(defaultKeys) ? "" : ",") + dr["id"].ToString();
            }
            // Ids are joined and wrapped in commas, for example ",3,12,", so matching ",2," cannot
            // hit the "12". With no rows the string stays empty and every OID may be deleted.
            defaultKeys = string.IsNullOrEmpty(defaultKeys) ? "" : "," + defaultKeys + ",";
            topTable.Dispose();
            if (!defaultKeys.Contains("," + OID + ","))
            {
                // The delete is logged with the affected count, and the script tells the parent
                // frame to reload its list.
                int i = DbSession.Default.Delete<tbWeiXinKeyWord>(tbWeiXinKeyWord._.ID == OID);
                this.InsertLog("删除微信关键词精灵" + OID, OID.ToString(), true, i, IXTEZO.Web.UI.BasePage.RequestActions.del);
                Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('默认的关键词信息不可删除！');parent.listView();</script>");
            }
        }

        /// <summary>
        /// Returns the posted form value, or "" when the field is absent or empty.
        /// </summary>
        private string RF(string paraname)
        {
            string Str = "";
            if (this.Request.Form[paraname] != null && this.Request.Form[paraname].ToString().Length > 0)
                Str = this.Request.Form[paraname].ToString();
            return Str;
        }

        /// <summary>
        /// Same as the one-argument form, but returns defaultstring instead of "" for an absent or
        /// empty field.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string Str = "";
            if (this.Request.Form[paraname] != null && this.Request.Form[paraname].ToString().Length > 0)
                Str = this.Request.Form[paraname].ToString();
            else
                Str = defaultstring;
            return Str;
        }

        protected void initcolumntype(object sender, EventArgs e)
        {
        }

        protected void initcolumn(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///Head1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        ///currentPosition 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;

        /// <summary>
        ///txtTitle 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        /// <summary>
        ///ddlMode 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlMode;

        /// <summary>
        ///txtkeys 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtkeys;

        /// <summary>
        ///isglobal 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.CheckBox isglobal;

        /// <summary>
        ///txtContent 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtContent;

        /// <summary>
        ///XZ 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::IXTEZO.Web.UserControls.TemplateResource.XuanZe XZ;

        /// <summary>
        ///chkEnable 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;

        /// <summary>
        ///txtHits 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtHits;

        /// <summary>
        ///ddlRanking 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;

        /// <summary>
        ///txtInputTime 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;

        /// <summary>
        ///Button1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button1;

        /// <summary>
        ///Button2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

        /// <summary>
        ///btnDel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        /// <summary>
        ///form2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
