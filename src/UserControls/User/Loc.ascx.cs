/*
 * Renders a breadcrumb trail into the ltl literal. Callers add (text, link) pairs with Add in
 * display order, optionally change Splitor, and the trail is built in Page_Load by SetupObject.
 * Each pair becomes the separator followed by either plain text or an anchor.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;

namespace IXTEZO.Web.UserControls.User
{
    public class Loc : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal ltl;
        private string _splitor = " &raquo; ";
        /// <summary>
        /// A list rather than a dictionary, so insertion order is kept and duplicate keys are
        /// allowed.
        /// </summary>
        private List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();
        #region 属性
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        protected void SetupObject()
        {
            ltl.Text = string.Empty;
            foreach (KeyValuePair<string, string> kv in _dic)
            {
                // An empty value renders plain text, otherwise an anchor. With the default
                // separator, Add("Home","/") then Add("Profile","") gives " &raquo; <a
                // href='/'>Home</a> &raquo; Profile", with the separator before the first item
                // too.
                string href = string.IsNullOrEmpty(kv.Value) ? kv.Key : string.Format("<a href='{0}'>{1}</a>", kv.Value, kv.Key);
                ltl.Text += string.Format("{0}{1}", _splitor, href);
            }

        }
        #endregion
        public string Splitor
        {
            get { return _splitor; }
            set { _splitor = value; }
        }
        /// <summary>
        /// Pairs must be added before this control's Load for them to appear, because SetupObject
        /// reads the list only then.
        /// </summary>
        public void Add(string key,string val)
        {
            _dic.Add(new KeyValuePair<string, string>(key, val));
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback with view state enabled, the literal keeps the text restored from view
            // state, so the trail is not rebuilt.
            if (IsPostBack && EnableViewState)
                return;
            SetupObject();
        }
    }
}
