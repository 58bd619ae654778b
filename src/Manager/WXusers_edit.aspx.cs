/*
 * Creates or edits one tbWeiXinUsers account row. On the first request a new account (OID below 1)
 * gets the current time and a fresh GUID shown in lblguid. An existing one is loaded by ReadObject
 * and copied into the form by SetupObject. On submit, SaveObject builds the row with FillObject
 * and saves it only while the table's row count is below WeiXinConfig.AddUserCount or that limit
 * is -1. When OID is not above zero, it also adds a default keyword reply row. LinkButton_Click2
 * deletes the account together with every keyword row bound to it.
 */
using System;
using IXTEZO.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UserControls;

namespace IXTEZO.Web.Manager
{
    public partial class WXusers_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected tbWeiXinUsers OBJ;

        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected TextBox txtBaseID;
        protected TextBox txtToken;
        protected Label lblguid;
        protected TextBox txtTPToken;
        protected TextBox txtTPURL;
        protected TextBox txtAppid;
        protected TextBox txtAppSecret;
        protected DropDownList ddlMode;
        protected TextBox txtContent;
        protected UserControls.TemplateResource.XuanZe XZ;
        protected CheckBox chkEnable;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        /// <summary>
        /// Every permission kind returns the same fixed id.
        /// </summary>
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
            get { return "微信用户列表"; }
        }

        protected override string TableName
        {
            get { return "tbWeiXinUsers"; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack == false)
            {
                if (OID < 1)
                {
                    this.InputTime = DateTime.Now;
                    lblguid.Text = Guid.NewGuid().ToString();
                }
                SetupObject();
            }
        }       

        /// <summary>
        /// Enable and InputTime go into base-class properties rather than controls. Content holding
        /// "$#$" is shown in mode 2 through XZ; any other content goes to txtContent in mode 1.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }

            ReadObject();


            Enable = OBJ.Enable;
            InputTime = OBJ.InputTime;
            lblguid.Text = OBJ.GUID;
            txtBaseID.Text = OBJ.BaseID;
            txtTitle.Text = OBJ.Name;

            txtAppid.Text = OBJ.Appid;
            txtAppSecret.Text = OBJ.AppSecret;
            txtToken.Text = OBJ.Token;
            txtTPToken.Text = OBJ.TPToken;
            txtTPURL.Text = OBJ.TPURL;
            if (OBJ.Content.Contains("$#$"))
            {
                ddlMode.SelectedValue = "2";
                XZ.Value = OBJ.Content;
            }
            else
            {
                ddlMode.SelectedValue = "1";
                txtContent.Text = OBJ.Content;
            }
        }

        /// <summary>
        /// ID is set and Attach is called only for an existing id when the action is not copy;
        /// otherwise ID stays unset. Content is read from txtContent in mode "1" and from XZ.Value
        /// for any other mode, which mirrors the choice SetupObject makes.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbWeiXinUsers();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.Name = txtTitle.Text.Trim();
            OBJ.Token = txtToken.Text.Trim();
            OBJ.Appid = txtAppid.Text.Trim();
            OBJ.AppSecret = txtAppSecret.Text.Trim();
            OBJ.BaseID = txtBaseID.Text.Trim();
            OBJ.GUID = "";

            OBJ.TPToken = txtTPToken.Text.Trim();
            OBJ.TPURL = txtTPURL.Text.Trim();

            if (ddlMode.SelectedValue == "1")
            {
                OBJ.Content = txtContent.Text;
            }
            else
            {
                OBJ.Content = XZ.Value;
            }
        }

        /// <summary>
        /// Loads the row whose key is OID. A missing row sends the user to the error page, with the
        /// id in the message.
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbWeiXinUsers>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            ActionEditorButton_Click(sender, e,
                txtTitle.Text.Trim(),
                new DeliBindBatch(SaveObject));

        }
        /// <summary>
        /// The limit counts every row in the table, whether the save is an edit or an insert. For
        /// example, with AddUserCount 3 and three rows, 3 &lt; 3 fails and the error page is shown;
        /// with -1 the check always passes.
        /// </summary>
        protected virtual void SaveObject()
        {

            FillObject();

            int recount = DbSession.Default.Count<tbWeiXinUsers>(new WhereClip("1=1"));
            if (recount < WeiXin.WeiXinConfig.AddUserCount || WeiXin.WeiXinConfig.AddUserCount==-1)
            {
                int result = DbSession.Default.Save<tbWeiXinUsers>(OBJ);

                //根据邦定的ID，新建一个默认回复;
                if (this.OID <= 0)
                {
                    // The new account's id is taken as the largest ID after the save, and recount
                    // is reused to hold it; the reply row is bound to it through UID.
                    recount = (int)DbSession.Default.Max<tbWeiXinUsers>(tbWeiXinUsers._.ID, new WhereClip("1=1"));
                    tbWeiXinKeyWord bo = new tbWeiXinKeyWord();
                    bo.UID = recount;
                    bo.Title = "未匹配关键词回复" + OBJ.Name;
                    bo.Enable = true;
                    bo.Keys = "";
                    bo.Content = "您的信息已收到，感谢您对" + OConfig.GlobalConfig.SiteName + "的信任！";
                    bo.KeyType = true;
                    bo.InputTime = this.InputTime;
                    bo.IsGlobal = false;
                    bo.OrderID = 50;
                    // The chained assignment sets all four text fields to empty strings.
                    bo.MTitle = bo.URL = bo.PhotoPath = bo.ShortDesc = "";
                    bo.Hits = 0;
                    DbSession.Default.Save(bo);
                }

                // The row count returned by Save is passed on as the result.
                this.SaveObjectNotify(result, txtTitle.Text.Trim());
            }
            else
            {
                RedirectErrorPage(string.Format("最多只可添加{0}个帐户，如果需要添加多个帐户，请与示例服务商客服联系！", WeiXin.WeiXinConfig.AddUserCount));
            }
        }

        /// <summary>
        /// Keyword rows with UID equal to OID go first, then the account row. A script that alerts
        /// and calls parent.listView() is written afterwards.
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            //彻底清空 有关于这个账户的所有关键词；
            DbSession.Default.Delete<tbWeiXinKeyWord>(tbWeiXinKeyWord._.UID == OID);
            DbSession.Default.Delete<tbWeiXinUsers>(tbWeiXinUsers._.ID == OID);
            Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
        }

        /// <summary>
        /// Returns the posted value, or an empty string when the field is absent or empty.
        /// </summary>
        private string RF(string paraname)
        {
            string s = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                s = Request.Form[paraname].ToString();
            }
            return s;
        }

        /// <summary>
        /// Same test as the one-argument overload, but it returns defaultstring when the field is
        /// absent or empty.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string s = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                s = Request.Form[paraname].ToString();
            }
            else
            {
                s = defaultstring;
            }
            return s;
        }
    }
}
