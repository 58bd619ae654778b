/*
 * Writes a numeric verification code image as the page response, marked not to be cached. The
 * static seed is shared by all requests and passed by reference so the image helper can update it
 * between calls.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using NVEngine;
using IXTEZO.Utls.Image;
using System.Drawing;

namespace IXTEZO.Web.Tools
{
    public partial class Tools_ValidCode : Page, IRequiresSessionState
    {
         protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }
              
        static int seed;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without a Referer header get nothing from this method, so the code is
            // produced only when the page is reached from another page.
            if (Request.UrlReferrer == null) { return; }
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            RotatedVisibleVerifyCode.ShowValidationCode(ref seed, 4, 20,
                RotatedVisibleVerifyCode.RandomStringMode.Number,
                Color.Black, Color.White);
        }
    }
}
