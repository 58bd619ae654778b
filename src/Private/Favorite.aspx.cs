/*
 * Builds select-option HTML from favorite folders that belong to the signed-in member or are
 * system folders. They are sorted by OrderID, then by newest InputTime, with 99 passed to the
 * query helper; Page_Load does nothing.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using C = IXTEZO.Entities.tbMyFavoritesColumn._;
using IXTEZO.Entities;
using IXTEZO.OSession;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Private {
	public class Favorite : UserPage, IRequiresSessionState {
		protected HtmlHead Head1;
		protected string ScriptCode = string.Empty;

		protected string GetFavoriteColumnHtml() {
			NWhere = C.UserName == OSession.Mem.Username || C.isSystem == true;
			NField = new[] {C.ID, C.FolderName};
			NOrder = C.OrderID.Asc && C.InputTime.Desc;
			DT = GetDataTableByFull<tbMyFavoritesColumn>(99);

			return ComUtls.GetSelectHtml(DT, "FolderName", "ID", null, null, null);
		}

		protected void Page_Load(object sender, EventArgs e) {}
	}
}
