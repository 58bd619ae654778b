/*
 * Builds an inline trail of text and links. Add queues label/URL pairs in call order, and
 * SetupObject renders each one prefixed by Splitor, linking only pairs with a URL. For example,
 * Add("Cart","/cart/") then Add("Order","") with the default splitor give " <a
 * href='/cart/'>Cart</a> Order".
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using IXTEZO.OSession;


namespace IXTEZO.Web.UserControls.Cart
{
    public partial class QuickOrderLoc : System.Web.UI.UserControl
    {
        private string _splitor = " ";
        private List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();



        protected void SetupObject()
        {
            ltl.Text = string.Empty;

            foreach (KeyValuePair<string, string> pair in _dic)
            {

                string temp = string.IsNullOrEmpty(pair.Value) ? pair.Key : string.Format("<a href='{0}'>{1}</a>", pair.Value, pair.Key);
                ltl.Text += string.Format("{0}{1}", _splitor, temp);
            }
        }

        #region Properties.

        /// <summary>
        /// 获分隔符，默认是“ ”。
        /// </summary>
        public string Splitor
        {
            get { return _splitor; }
            set { _splitor = value; }
        }

        #endregion

        public void Add(string key, string val)
        {
            _dic.Add(new KeyValuePair<string, string>(key, val));
        }
        #region Event handlers.

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // On a postback with view state on, the literal keeps its earlier text, so pairs added
            // during that request are not rendered.
            if (IsPostBack && this.EnableViewState) return;
            SetupObject();
        }
        #endregion
    }
}
