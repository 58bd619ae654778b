/*
 * Wrapper around one HTML radio input that lets several user controls act as a group. Page_Load
 * names the input after GroupName, or after the control's UniqueID when none is set, and on the
 * first request applies the stored Checked state to the input; on postback the Checked getter
 * reads the input instead. Any onclick text is copied onto the input as an attribute.
 */
namespace ManagerUserControl
{
    using System;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.Profile;

    public class radio_controls : UserControl
    {
        private string _CurCssName = "z_select";
        private string _CssName = "f_fl f_db e_radio";
        private string _GroupName;
        private string _onclick;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton hdRadioButton;
        private string _Text;
        protected bool _Checked;
        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile)(this.Context.Profile);
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax)(this.Context.ApplicationInstance);
            }
        }
        #region Public property

       

        public string CurCssName
        {
            get
            {
                return _CurCssName;
            }
            set
            {
                _CurCssName = value;
            }
        }
        public string CssName
        {
            get
            {
                return _CssName;
            }
            set
            {
                _CssName = value;
            }
        }
        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
            }
        }
        public string onclick
        {
            get
            {
                return _onclick;
            }
            set
            {
                // Double quotes become single quotes, so alert("a") becomes alert('a') and fits in
                // a double-quoted attribute; a null value throws.
                _onclick = value.Replace("\"", "'");
            }
        }

        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                this._Text = value;
            }
        }
        public bool Checked
        {
            get
            {
                // On postback the posted state of the input replaces any value set in code, and
                // the field is updated to match.
                if (this.IsPostBack)
                {
                    this._Checked = hdRadioButton.Checked;
                }
                return this._Checked;
            }
            set
            {
                this._Checked = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The radios of one group share its name, each posting its own control's ID.
            this.hdRadioButton.Name = string.IsNullOrEmpty(this._GroupName) ? this.UniqueID : this._GroupName;
            this.hdRadioButton.Value = this.ID;
            // Applying the stored state only on the first request leaves postbacks to the posted
            // form data.
            if (!this.IsPostBack)
            {
                this.hdRadioButton.Checked = this._Checked;
            }
            if (!string.IsNullOrEmpty(this._onclick))
            {
                // The attribute is added only when onclick text was set.
                this.hdRadioButton.Attributes.Add("onclick", this._onclick);
            }
        }
    }
}
