/*
 * Admin form for a promotion page (tbWeiPage) that adds or edits the page and then generates its
 * static HTML file. The page's directory is stored inside ShortDesc after a "$#$" separator, and
 * its URL is built from that directory plus the file name. On the first load, new pages get all
 * four include checkboxes ticked, and SetupObject reads an existing page and splits these values
 * back out. Saving goes through the base editor handler with SaveObject. SaveObject fills and
 * stores the entity, and then calls CreateHTML.CreateWeiPageHTML with either the edited OID or the
 * newest ID in the table.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.Mobile;
namespace IXTEZO.Web.Manager
{
    public class vPage_edit : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtFileName;
        protected System.Web.UI.WebControls.HiddenField hidFileName;
        protected System.Web.UI.WebControls.TextBox txtDirectory;
        protected System.Web.UI.WebControls.Label lblDirectory;
        protected System.Web.UI.WebControls.CheckBox chkHead;
        protected System.Web.UI.WebControls.CheckBox chkBottom;
        protected System.Web.UI.WebControls.CheckBox chkKefu;
        protected System.Web.UI.WebControls.CheckBox chkLiuYan;

        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        /// <summary>
        /// This separator joins the short description and the directory in the single ShortDesc
        /// column.
        /// </summary>
        protected string SplitString = "$#$";
        protected System.Web.UI.WebControls.TextBox txtTitleKeyword;
        protected System.Web.UI.WebControls.TextBox txtPageTitle;
        protected System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
       
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected tbWeiPage OBJ; //声明一个数据库对象
        protected new DefaultProfile Profile { get { return ((DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }
        protected override string ItemName { get { return "推广页"; } }
        protected override string TableName { get { return "tbWeiPage"; } }

        protected void Page_Load(object sender, EventArgs e)
        {//主要的页面代码写在此处
            if (!Page.IsPostBack)
            {
                // A new page starts with the header, footer, customer service and message options
                // all ticked.
                if (OID < 1)
                {
                    InputTime = DateTime.Now;
                    chkHead.Checked = true;
                    chkBottom.Checked = true;
                    chkKefu.Checked = true;
                    chkLiuYan.Checked= true;
                }
                FillRanking();
                SetupObject();
            }
            InvokeMethod("Page_Load_After", new object[] { sender, e });//调用由基类反射的方法
        }
        protected virtual void SetupObject()
        {//如果为编辑，则读取对象的属性，然后显示之
            if (this.OID < 1)
                return;
            ReadObject();
            txtPageTitle.Text = OBJ.PageTitle;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtTitle.Text = OBJ.Title;
            // Only the last path segment is kept, without ".html". For example,
            // "/Spread/about.html" becomes "about". The hidden field keeps that value as well.
            if (OBJ.URL != null)
            {
                int fileNumber = OBJ.URL.LastIndexOf("/");
                txtFileName.Text = OBJ.URL.Substring(fileNumber + 1).Replace(".html", string.Empty);
                hidFileName.Value = txtFileName.Text;
            }
            txtContent.Value = OBJ.Content;
            // "intro$#$/Spread/" splits into "intro" and "/Spread/". If there is no separator, or
            // the value splits into more than two parts, the directory textbox falls back to
            // lblDirectory's text.
            string[] shortDesc =OBJ.ShortDesc.Split(new string[] { SplitString },StringSplitOptions.None);
            txtShortDesc.Text = shortDesc[0];
            if (shortDesc.Length == 2)
            {
                txtDirectory.Text = shortDesc[1];
            }
            else
            {
                txtDirectory.Text =lblDirectory.Text;
            }
            chkHead.Checked =OBJ.AddHead;
            chkBottom.Checked = OBJ.AddFooter;
            chkKefu.Checked = OBJ.AddKefu;
            chkLiuYan.Checked = OBJ.AddLiuYan;
            InputTime = OBJ.InputTime;
            Ranking = OBJ.OrderID;
            Enable = OBJ.Enable;
            SetOtherFieldValue(OBJ);
        }
        protected virtual void FillObject()
        {
            OBJ = new tbWeiPage();
            if ((OID > 0) && (OAction != "copy"))
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            else
            {
                // New pages and copies start with 0 hits and the QrCode value "pc".
                OBJ.Hits = 0;
                OBJ.QrCode = "pc";
            }
            OBJ.Title = txtTitle.Text.Trim();
            // Leading and trailing slashes are trimmed, and exactly one slash is put on each side.
            // "Spread" becomes "/Spread/" and "/a/b/" stays "/a/b/". An empty directory gives
            // "//", which is then replaced by "/Spread/".
            string fileDir="/"+txtDirectory.Text.Trim().Trim(new char[] { '/' }) + "/";
            if (fileDir.Equals("//")) fileDir = "/Spread/";
            // The file name is appended exactly as typed. No ".html" is added here.
            OBJ.URL = fileDir + txtFileName.Text.Trim();
            // The directory is stored after the separator so SetupObject can recover it.
            // lblDirectory's text is passed as the second argument to API.SysCommon.IsNullOrEmpty.
            OBJ.ShortDesc =txtShortDesc.Text.Trim()+SplitString+API.SysCommon.IsNullOrEmpty(txtDirectory.Text.Trim(),lblDirectory.Text.Trim());
            OBJ.AddHead = chkHead.Checked;
            OBJ.AddFooter = chkBottom.Checked;
            OBJ.AddKefu = chkKefu.Checked;
            OBJ.AddLiuYan = chkLiuYan.Checked;
            OBJ.Content = txtContent.Value.Trim();

            //把u标签修改成span标签
            OBJ.Content = OBJ.Content.Replace("<u>", "<span style='text-decoration:underline;'>").Replace("</u>", "</span>");
            OBJ.OrderID = Ranking; OBJ.Enable = Enable; OBJ.InputTime = InputTime;
            // Full-width Chinese commas are replaced with ASCII commas in the title and both meta
            // fields.
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，",",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，",",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，",",");
            GetOtherFieldValue(OBJ);
        }
        protected virtual void ReadObject()
        {//读取对象
            OBJ = DbSession.Default.Get<tbWeiPage>(OID);//查询出一个对象
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {//添加或编辑对象
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
        }
        protected virtual void SaveObject()
        {//此处实现编辑或添加特定的代码
            FillObject();
            int val = DbSession.Default.Save<tbWeiPage>(OBJ);

             
            // For a real edit, the page is regenerated under OID and reloaded. For a new page or a
            // copy, the ID is taken as the table's largest ID after the insert.
            if (OID > 0&&OAction!="copy")
            {
                CreateHTML.CreateWeiPageHTML(OID,txtFileName.Text,true);
                ReadObject();
            }
            else
            {
                int newID =(int)DbSession.Default.Max<tbWeiPage>(tbWeiPage._.ID, new WhereClip("1=1"));
                CreateHTML.CreateWeiPageHTML(newID, txtFileName.Text, true);
            }
            SaveObjectNotify(val, txtTitle.Text.Trim());
        }
    }
}
