/*
 * User control that keeps display settings: a visibility flag, a separator string that defaults to
 * " &raquo; ", and an ordered list of key/value pairs added through Add. Page_Load runs the empty
 * SetupObject hook on first load, or on any request when view state is off.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace IXTEZO.Web.UserControls.Common
{
    public partial class LocL : System.Web.UI.UserControl
    {
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Empty hook called from Page_Load. A subclass cannot override it, because it is not
        /// virtual.
        /// </summary>
        protected void SetupObject()
        {
        }
        
        private bool isShow;
        public bool IsShow
        {
            get
            {
                return isShow;
            }
            set
            {
                isShow = value;
            }
        }

        private string _splitor = " &raquo; ";
        public string Splitor
        {
            get { return _splitor; }
            set { _splitor = value; }
        }

        /// <summary>
        /// Keeps insertion order and allows duplicate keys, because it is a list rather than a
        /// dictionary.
        /// </summary>
        protected List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();
        public void Add(string key, string val)
        {
            _dic.Add(new KeyValuePair<string,string>(key, val));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Skips the hook only on postbacks with view state enabled. With view state off it
            // runs on every request.
            if (IsPostBack && EnableViewState) { return; }
            SetupObject();
        }
    }
}
