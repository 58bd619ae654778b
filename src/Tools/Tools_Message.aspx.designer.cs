namespace IXTEZO.Web.Tools
{
    public partial class Tools_Message
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pDelayMsg;
    }
}
