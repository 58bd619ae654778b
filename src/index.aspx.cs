/*
 * Home page. A mobile visitor is sent to the mobile domain, or transferred to /mobile/index.aspx
 * when no domain is set, when mobile support is on. Everyone else gets the Index template rendered
 * by NVelocity, with the SEO values and page resources set up. The result is written as the whole
 * response.
 */
using System;
using NVelocity;
using IXTEZO.Web.UI;

public partial class index : UserPages 
{
    /// <summary>
    /// Template variables; SetColumnSeo fills this context before the template is rendered.
    /// </summary>
    protected VelocityContext context = new VelocityContext();
    protected string Html = String.Empty;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // The setting is compared to the exact string "true".
        if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true" && WapCommon.CheckAgent())
        {
            if (IXTEZO.Mobile.MobileConfig.MSiteDomain.Length > 0)
            {
                // Redirect ends the request here, and the return only makes that plain.
                Response.Redirect(IXTEZO.Mobile.MobileConfig.MSiteDomain); return;
            }
            else
            {                
                NVTools.Tools.GetScripts(true);NVTools.Tools.GetStyles(true);
                // Scripts and styles are fetched first; Server.Transfer then ends this request, so
                // the desktop template is not rendered.
                Server.Transfer("/mobile/index.aspx");
            }
        }
        //NVelocity模板引擎。
        this.AddDefaultMetaDescription = false;
        this.AddDefaultMetaKeyword = false;
        this.AddTitlePostfix = false;
        AddStyle("resetcommon", "/Skins/Default/resetcommon.css");
        AddStyle("index", "/Skins/Default/index.css", Position.Footer);
        AddScript("ixtezo_index", "/JS/IXTEZO_Index.js");
        NVTools.NTools.SetColumnSeo(null,String.Empty,context);
        // Anything already buffered is cleared, so the response holds only the rendered template.
        Response.Clear(); 
        Response.Write(Html = NVEngine.NVTempHelp.GetHtmlByTemp(NVTools.NTools.GetTempPath(IXTEZO.OConfig2.PrivateSet.temppath + "/Index/"),context));
    }   

}
