/*
 * Collects breadcrumb entries in the order Add is called and writes them into the literal at
 * PreRender, each after a " » " separator; an entry with an empty URL is plain text, the others
 * become links. Add calls therefore have to come before PreRender.
 */
using System;
using System.Collections.Generic;

namespace IXTEZO.Web.UserControls.Cart
{
    /// <summary>购物车导航: the breadcrumb of the checkout pages.</summary>
    public class Loc : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal ltl;
        /// <summary>
        /// A list rather than a dictionary, so the order is kept and the same key may appear twice.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _dic = new List<KeyValuePair<string, string>>();

        public void Add(string key)
        {
            Add(key, string.Empty);
        }

        public void Add(string key, string val)
        {
            _dic.Add(new KeyValuePair<string, string>(key, val));
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            ltl.Text = string.Empty;
            foreach (KeyValuePair<string, string> kv in _dic)
            {
                ltl.Text += " &raquo; " + (string.IsNullOrEmpty(kv.Value) ? kv.Key : string.Format("<a href='{0}'>{1}</a>", kv.Value, kv.Key));
            }
        }
    }
}
