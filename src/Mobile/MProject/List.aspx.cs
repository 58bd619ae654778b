using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVEngine;
using NVTools;
using NVelocity;

namespace IXTEZO.Web.Mobile.MProject {
	public class List : MUserPage, IRequiresSessionState {
		public static readonly ColumnType ColumnType = ColumnType.项目;

		private string _sid;

		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;

		public override bool AddScripts {
			get { return true; }
		}

		/// <summary>
		/// The sid is read from the query string once and cached. If it is non-empty and no part of
		/// it is not a list of digits with commas, it resets to null so the next read parses it again.
		/// </summary>
		public string SID {
			get {
				if (_sid == null) {
					_sid = QS("sid");
					// The match is anchored, so the whole value must be such a list. An empty sid
					// is kept as it is.
					if (_sid.Length > 0 && !Regex.Match(_sid, @"^\d+(,\d+)*\z").Success) {
						_sid = null;
						return null;
					}
				}
				return _sid;
			}
		}

		public override Dictionary<string, string> Styles {
			get {
				return new Dictionary<string, string> {
					{"skins", "/Mobile/css/skins.css"}, {"newslist", "/Mobile/Css/newslist.css"}, {"common", "/Mobile/css/common.css"}
				};
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			// SetColumnSeo may put an "error" entry into the context. Because of that, the check
			// below has to run after this call and before any template path is resolved.
			NTools.SetColumnSeo(ColumnType, SID, context, true);
			string error = context.Get("error") as String;
			if ( !String.IsNullOrEmpty(error)) {
				Response.Clear();
				Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", context));
				// Response.End stops the request here. The return only matters if End does not
				// throw.
				Response.End();
				return;
			}
			TempPath = NTools.GetMobileColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));
			Response.Clear();
			Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
		}
	}
}
