/*
 * Counts an open of an email column by raising Traffic on the enabled record for the id, then
 * answers with the site logo GIF instead of the page markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Private
{
    public class EmailTrafficColumn : UserPage
    {
        protected HtmlHead Head1;

        void InitObject()
        {
            NWhere = tbEmailTrafficColumn._.ID == OID && tbEmailTrafficColumn._.Enable == true;

            tbEmailTrafficColumn obj = Get<tbEmailTrafficColumn>(NWhere);
            // When no enabled record matches, no count is made and the normal page is rendered
            // instead of the image.
            if (obj == null) return;

            obj.Traffic += 1;
            obj.Attach();
            DbSession.Default.Save<tbEmailTrafficColumn>(obj);

            OutputImage();
        }

        void OutputImage()
        {
            Response.Clear();
            Response.ContentType = "image/gif";
            Response.WriteFile(Server.MapPath(SkinPath + "img/logo.gif"));
            // Ending the response keeps the page markup from being appended after the image bytes.
            Response.End();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (OID < 1) return;

            InitObject();
        }
    }
}
