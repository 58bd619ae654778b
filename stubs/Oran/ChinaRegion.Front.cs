// Stands in for Oran.WebControl.ChinaRegion, the province/city picker of the forms (the members the
// public site uses): two text fields whose posted values are ParentRegion (province) and
// ChildRegion (city).
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Oran.WebControl
{
    public partial class ChinaRegion : System.Web.UI.WebControls.WebControl, IPostBackDataHandler
    {
        public string ParentRegion
        {
            get { return ViewState["ParentRegion"] as string ?? string.Empty; }
            set { ViewState["ParentRegion"] = value; }
        }

        public string ChildRegion
        {
            get { return ViewState["ChildRegion"] as string ?? string.Empty; }
            set { ViewState["ChildRegion"] = value; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Span; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("省份 <input type=\"text\" name=\"{0}$parent\" value=\"{1}\" /> 城市 <input type=\"text\" name=\"{0}$child\" value=\"{2}\" />",
                UniqueID, HttpUtility.HtmlAttributeEncode(ParentRegion), HttpUtility.HtmlAttributeEncode(ChildRegion));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            ParentRegion = postCollection[UniqueID + "$parent"] ?? string.Empty;
            ChildRegion = postCollection[UniqueID + "$child"] ?? string.Empty;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
