/*
 * Image list control for an edit form that keeps image paths as one string joined by _Separate, a
 * line break. Page_Load fills in Directory and the two captions from the request path when they
 * are empty, copies the value into the TImages text box on the first request, and binds a Repeater
 * to a one-column table of URLs. On postback the Value getter rebuilds the string from the posted
 * thumbnail fields instead of returning the stored one.
 */
namespace ManagerUserControl
{
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;

    public class ThumbnailImage : IXTEZO.Web.UI.RichBaseUserControl
    {
        /// <summary>
        /// This is a public static field, so changing it changes the separator for every instance
        /// in the application.
        /// </summary>
        public static string _Separate = "\r\n";
        private string _directory = "";
        private string _Name01 = string.Empty;
        private string _Name02 = string.Empty;
        private string _Value;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.WebControls.TextBox TImages;

        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax) base.Context.ApplicationInstance;
            }
        }

        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile) base.Context.Profile;
            }
        }
        public string Directory
        {
            get
            {
                return this._directory;
            }
            set
            {
                this._directory = value;
            }
        }

        public string Name01
        {
            get
            {
                return this._Name01;
            }
            set
            {
                this._Name01 = value;
            }
        }

        public string Name02
        {
            get
            {
                return this._Name02;
            }
            set
            {
                this._Name02 = value;
            }
        }

        public string Value
        {
            get
            {
                if (base.IsPostBack)
                {
                    // The shared field name thumbnail_src is tried first, then a name made from
                    // the text box client ID plus "_src".
                    string str = base.RF("thumbnail_src");
                    if (string.IsNullOrEmpty(str))
                    {
                        str = base.RF(this.TImages.ClientID + "_src");
                    }
                   // Example: "a.jpg,b.jpg," trims to "a.jpg,b.jpg" and becomes "a.jpg" and
                   // "b.jpg" on separate lines.
                   this._Value = str.Replace("|", "，").Replace("$", "，").Trim(new char[] { ',' }).Replace(",", _Separate);
                }
                return this._Value;
            }
            set
            {
                // Outer bars are trimmed first, then whitespace; a null value throws.
                this._Value = value.Trim(new char[] { '|' }).Trim();
            }
        }

        private string GetArrByIndex(string[] arr, int index)
        {
            if (index >= arr.Length)
            {
                return string.Empty;
            }
            return arr[index];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            // With no Directory set, a request path containing "project" in any letter case picks
            // project; any other path picks product.
            if (string.IsNullOrEmpty(this._directory))
            {
                string str = base.Request.Url.AbsolutePath.ToLower();
                if (str.Contains("project"))
                {
                    this._directory = "project";
                }
                else
                {
                    this._directory = "product";
                }
            }
            if (string.IsNullOrEmpty(this._Name01))
            {
                // The default captions follow Directory, so they are chosen after it is settled.
                this._Name01 = Directory.ToLower().Contains("project") ? "方案图片" : "产品图片";
            }
            if (string.IsNullOrEmpty(this._Name02))
            {
                this._Name02 = Directory.ToLower().Contains("project") ? "方案大图" : "产品大图";
            }
            // Only the first request copies the value into the text box; on postback the box keeps
            // its posted text.
            if (!base.IsPostBack && !string.IsNullOrEmpty(this._Value))
            {
                this.TImages.Text = this._Value;
            }
            if (!string.IsNullOrEmpty(this._Value))
            {
                // Each separated part becomes one row in the single URL column, whose default is
                // an empty string.
                string[] src = IXTEZO.Utls.StringUtls.Split(this._Value, _Separate);
                DataTable Dt = new DataTable("tbImg");
                DataColumn dc = new DataColumn();
                dc.ColumnName = "URL";
                dc.DataType = System.Type.GetType("System.String");
                dc.AllowDBNull = true;
                dc.DefaultValue = "";
                Dt.Columns.Add(dc);

                if (src != null)
                {
                    foreach (string s in src)
                    {
                        DataRow dr = Dt.NewRow();
                        dr["URL"] = s;
                        Dt.Rows.Add(dr);
                    }
                }
                // With no rows the Repeater is not bound.
                if (Dt.Rows.Count > 0)
                {
                    this.rpt.DataSource = Dt;
                    this.rpt.DataBind();
                }
            }
        }
    }
}
