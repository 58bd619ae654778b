// Stands in for Oran.WebControl.ChinaRegion: the province/city picker of the address forms. It
// writes two inputs (province, city) named after the control and reads them back on a postback.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace Oran.WebControl
{
    public class ChinaRegion : System.Web.UI.WebControls.WebControl, IPostBackDataHandler
    {
        public ChinaRegion() : base(HtmlTextWriterTag.Span) { }

        /// <summary>The province.</summary>
        public string ParentRegion
        {
            get { return (string)ViewState["ParentRegion"] ?? string.Empty; }
            set { ViewState["ParentRegion"] = value; }
        }

        /// <summary>The city.</summary>
        public string ChildRegion
        {
            get { return (string)ViewState["ChildRegion"] ?? string.Empty; }
            set { ViewState["ChildRegion"] = value; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"text\" name=\"{0}$parent\" value=\"{1}\" /> <input type=\"text\" name=\"{0}$child\" value=\"{2}\" />",
                UniqueID, HttpUtility.HtmlAttributeEncode(ParentRegion), HttpUtility.HtmlAttributeEncode(ChildRegion));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string parent = postCollection[UniqueID + "$parent"], child = postCollection[UniqueID + "$child"];
            if (parent != null) ParentRegion = parent.Trim();
            if (child != null) ChildRegion = child.Trim();
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
