namespace IXTEZO.Web.UserControls.TemplateResource
{
    public partial class XuanZe
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlcolumntype;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlvalue;
    }
}
