/*
 * Renders the project column's mobile index page by filling SEO data into a Velocity context and
 * writing the template as the entire response; the template is chosen using the ixtezo_preview
 * query value.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVEngine;
using NVTools;
using NVelocity;

namespace IXTEZO.Web.Mobile.MProject {
	public class Index : MUserPage, IRequiresSessionState {
		public static readonly ColumnType ColumnType = ColumnType.项目;
		protected VelocityContext context = new VelocityContext();
		protected string TempPath = string.Empty;

		public override bool AddScripts {
			get { return true; }
		}

		/// <summary>
		/// A new dictionary is built on each read; the middle entry takes its key and path from the
		/// column name, and only the key is lower-cased.
		/// </summary>
		public override Dictionary<string, string> Styles {
			get {
				return new Dictionary<string, string> {
					{"skins", "/Mobile/css/skins.css"}, {ColumnType.ToString().ToLower(), "/Mobile/Css/" + ColumnType + ".css"}, {"common", "/Mobile/css/common.css"}
				};
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			NTools.SetColumnSeo(ColumnType, string.Empty, context, true);
			TempPath = NTools.GetMobileIndexTempPath(ColumnType, QS("ixtezo_preview"));
			Response.Clear();
			Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
		}
	}
}
