/*
 * Admin form for creating, copying or editing a micro page record (tbWeiPage). On the first GET it
 * fills the form from the record, or sets defaults for a new one. On submit it builds the entity
 * from the form, saves it and regenerates the page's mobile HTML. Edit mode means OID > 0 with
 * OAction other than "copy"; every other case creates a record.
 */
using IXTEZO.Entities;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Mobile;

namespace IXTEZO.Web.Manager
{
    public class WeiPage_edit : AdminPageSet
    {
        #region Controls

        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected TextBox txtFileName;
        protected HiddenField hidFileName;
        protected TextBox txtDirectory;
        protected Label lblDirectory;
        protected CheckBox chkHead;
        protected CheckBox chkBottom;
        protected CheckBox chkKefu;
        protected CheckBox chkLiuYan;
        protected TextBox txtShortDesc;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected TextBox txtTitleKeyword;
        protected TextBox txtPageTitle;
        protected TextBox txtMetaKeyword;
        protected TextBox txtMetaDescription;
        protected DropDownList ddlRanking;
        protected CheckBox chkEnable;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        #endregion Controls

        #region IXTEZOPage继承实现

        /// <summary>
        /// Each permission kind returns the same fixed value "ixtezo".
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
            get 
            {
                return "微网页";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbWeiPage";
            }
        }
        #endregion

        #region Variables

        protected tbWeiPage OBJ;

        #endregion Variables

        #region Page events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // New records start with the header, footer, customer-service and message options
                // checked.
                if (OID < 1)
                {
                    InputTime = DateTime.Now;
                    chkHead.Checked = true;
                    chkBottom.Checked = true;
                    chkKefu.Checked = true;
                    chkLiuYan.Checked = true;
                }

                // The ranking options are filled before SetupObject assigns the stored OrderID
                // through Ranking.
                FillRanking();
                SetupObject();
            }

            // The Page_Load_After hook is invoked by name on every request, postbacks included.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        #endregion

        #region Supporting methods

        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            ReadObject();

            txtPageTitle.Text = OBJ.PageTitle;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;

            txtTitle.Text = OBJ.Title;
            
            // The file name box shows the URL's last segment without ".html", so
            // "/Mobile/WeiPage/about.html" gives "about"; the hidden field keeps the loaded name.
            if (OBJ.URL != null)
            {
                int lastXG = OBJ.URL.LastIndexOf("/");
                txtFileName.Text = OBJ.URL.Substring(lastXG + 1).Replace(".html", string.Empty);
                hidFileName.Value = txtFileName.Text;
            }
            txtContent.Value = OBJ.Content;
            
            txtShortDesc.Text = OBJ.ShortDesc;

            chkHead.Checked = OBJ.AddHead;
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
            // Edits reuse the existing ID and attach the entity. Creates and copies start with
            // Hits 0 and QrCode "mc", which OneKeyLing reads as no added QR code.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            else
            {
                OBJ.Hits = 0;
                OBJ.QrCode = "mc";
            }
            OBJ.Title = txtTitle.Text.Trim();
            // The URL is built from the sanitized file name without adding an extension, so
            // "about" is stored as "/Mobile/WeiPage/about".
            OBJ.URL = "/Mobile/WeiPage/" + GetPageFileName();
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.AddHead = chkHead.Checked;
            OBJ.AddFooter = chkBottom.Checked;
            OBJ.AddKefu = chkKefu.Checked;
            OBJ.AddLiuYan = chkLiuYan.Checked;

            string html = txtContent.Value.Trim();
            OBJ.Content = !string.IsNullOrEmpty(html) ? IXTEZO.Mobile.String.StringRegex(html, true) : html;
            // Underline tags become styled spans, so "<u>x</u>" is stored as "<span
            // style='text-decoration:underline;'>x</span>".
            OBJ.Content = OBJ.Content.Replace("<u>", "<span style='text-decoration:underline;'>").Replace("</u>", "</span>");
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // Full-width commas are turned into ASCII commas in the SEO fields, so "a，b" becomes
            // "a,b".
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = BlueCrystal.Data.DbSession.Default.Get<tbWeiPage>(OID);
            if (OBJ == null)
            {
                // A missing record sends the user to the error page with the ID in the message.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title and SaveObject are handed to the shared editor handler, which
            // decides when the save runs.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int newID = BlueCrystal.Data.DbSession.Default.Save<tbWeiPage>(OBJ);
            if (OID > 0 && OAction != "copy")
            {
                // The page is regenerated under the current file name with no added QR code, and
                // OBJ is then reloaded from the database.
                IXTEZO.Web.Mobile.CreateHTML.CreateWeiPageHTML(OID, GetPageFileName(), false);
                ReadObject();
            }
            else
            {
                int F;
                // A new or copied record's page is generated under the table's highest ID, read
                // over all rows through the "1=1" condition.
                F = (int)BlueCrystal.Data.DbSession.Default.Max<tbWeiPage>(tbWeiPage._.ID, new BlueCrystal.Data.WhereClip("1=1"));
                IXTEZO.Web.Mobile.CreateHTML.CreateWeiPageHTML(F, GetPageFileName(), false);
            }
            SaveObjectNotify(newID, txtTitle.Text.Trim());
        }

        /// <summary>
        /// Keeps only the text after the last '/', '\\' or ':', so "a/b\\c" gives "c" and "x:y"
        /// gives "y"; a name without these characters is returned unchanged.
        /// </summary>
        private string GetPageFileName()
        {
            string name = txtFileName.Text.Trim();
            int last = name.LastIndexOfAny(new[] { '/', '\\', ':' });
            return last >= 0 ? name.Substring(last + 1) : name;
        }



        #endregion Supporting methods

    }
}
