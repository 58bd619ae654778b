/*
 * Counts a click on an email link and redirects to its target: the enabled record matching the id
 * has its Hits raised by one and saved, then the browser is sent to HrefURL.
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
    public class EmailTraffic : UserPage
    {
        protected HtmlHead Head1;

        void InitObject()
        {
            NWhere = tbEmailTraffic._.ID == OID && tbEmailTraffic._.Enable == true;

            tbEmailTraffic obj = Get<tbEmailTraffic>(NWhere);
            // A missing or disabled record, like an id below 1, leaves the page to render with no
            // redirect.
            if (obj == null) return;

            obj.Hits += 1;
            obj.Attach();
            DbSession.Default.Save<tbEmailTraffic>(obj);

            Response.Redirect(obj.HrefURL);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (OID < 1) return;

            InitObject();
        }
    }
}
