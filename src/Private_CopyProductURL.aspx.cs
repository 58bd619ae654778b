/*
 * A page whose code-behind has only the form field and an empty Page_Load.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class Private_CopyProductURL : Page, IRequiresSessionState {
	protected HtmlForm form1;

	protected void Page_Load(object sender, EventArgs e) {}
}
