/*
 * Provides an admin page for editing the global watermark settings held in GlobalConfig.Watermark.
 * Page_Load refuses access while watermarking is switched off. On the first load it fills the font
 * list and then copies the current settings into the controls. On submit, FillObject writes the
 * control values back onto GlobalConfig.Watermark. It then shows a confirmation and writes a log
 * entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.OConfig;
using IXTEZO.Web.UI;
using IXTEZO;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// Config_Watermark 的摘要说明。
	/// </summary>
	public class Config_Watermark : AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected TextBox txtTextWatermarkText;
		protected HiddenField hdalpha;
		protected RadioButtonList rbsDisplayPosition;
		protected DropDownList ddlFonts;
		protected TextBox txtFontColor;
		protected DropDownList ddlFontSize;
		protected CheckBox cbxDrawFontShadow;
		protected TextBox txtFontShadowColor;
		protected CheckBox cbxWatermarkType;
		protected TextBox txtWatermarkImage;
		protected HiddenField hdalpha1;
		protected RadioButtonList rbsDisplayPosition1;
		protected CheckBox cbxWatermarkType1;
		protected Button Button2;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Once both type boxes are left unchecked and saved, FillObject sets ToggleWatermark
			// to false, and every later visit to this page is redirected here.
			if (!GlobalConfig.Watermark.ToggleWatermark)
			{
				RedirectErrorPage("您没有权限访问，请开启水印后再设置！");
				return;
			}
			if (!IsPostBack)
			{
				// The font list must be filled before SetupObject, which selects the saved font by
				// value in ddlFonts.
				FillFontList();
				SetupObject();
			}
		}

		protected virtual void SetupObject()
		{
			this.txtTextWatermarkText.Text = GlobalConfig.Watermark.TextWatermarkText;
			ComUtls.SetSelectedItemByValue(this.ddlFonts, GlobalConfig.Watermark.TextWatermarkFontFamily);
			this.txtWatermarkImage.Text = GlobalConfig.Watermark.ImageWatermarkFilepath;

			this.txtFontColor.Text = GlobalConfig.Watermark.FontColor;
			this.txtFontShadowColor.Text = GlobalConfig.Watermark.FontShadowColor;
            this.cbxDrawFontShadow.Checked = GlobalConfig.Watermark.DrawFontShadow;

			// Both position lists start on the same saved position; FillObject later reads only
			// the list that matches the chosen watermark type.
			rbsDisplayPosition.SelectedValue = rbsDisplayPosition1.SelectedValue = GlobalConfig.Watermark.WatermarkPosition.ToString();

			hdalpha.Value = GlobalConfig.Watermark.FontOpacity.ToString();
			ComUtls.SetSelectedItemByValue(this.ddlFontSize, GlobalConfig.Watermark.FontSize.ToString());
			hdalpha1.Value = GlobalConfig.Watermark.ImageWatermarkOpacity.ToString();
			// Only the value 1 checks cbxWatermarkType; any other stored type checks
			// cbxWatermarkType1.
			if (GlobalConfig.Watermark.WatermarkType == 1)
			{
				cbxWatermarkType.Checked = true;
				cbxWatermarkType1.Checked = false;
			}
			else
			{
				cbxWatermarkType1.Checked = true;
				cbxWatermarkType.Checked = false;
			}
            

		}

		//显示权限
		protected override string PermissionId
		{
			get
			{
				// The view, delete, update and insert permissions all use the same fixed id.
				return "ixtezo";
			}
		}
		//删除权限
		protected override string DelPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		//修改权限
		protected override string UpdatePermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		//插入权限
		protected override string InsertPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		//项目名称
		protected override string ItemName
		{
			get
			{
				return "水印设置";
			}
		}

		//填充字体列表
		private void FillFontList()
		{
			System.Collections.Generic.List<string> installedFonts = ComUtls.GetInstalledFonts();


			for (int i = 0; i < installedFonts.Count; i++)
			{
				// Each installed font name is used as both the item's display text and its value,
				// so the saved family name can be matched by value in SetupObject.
				ListItem item = new ListItem(installedFonts[i], installedFonts[i]);
				ddlFonts.Items.Add(item);
				ddlFonts.Attributes.Add("style", "font-family:'" + installedFonts[i] + "'");
			}
		}

		//保存对象
		protected virtual void SaveObject()
		{
			FillObject();
			this.ShowTopMessage("保存成功。");
			this.InsertLog(this.ItemName, "更新", 1);
		}

		//把各元素值填充到对象属性
		protected virtual void FillObject()
		{
			// Values are assigned straight onto GlobalConfig.Watermark; nothing here validates the
			// image path or the font name.
			GlobalConfig.Watermark.ImageWatermarkFilepath = this.txtWatermarkImage.Text;
			GlobalConfig.Watermark.TextWatermarkFontFamily = this.ddlFonts.SelectedValue;
			GlobalConfig.Watermark.TextWatermarkText = txtTextWatermarkText.Text.Trim();

			// If both boxes are checked, WatermarkType still becomes 1 and the position comes from
			// rbsDisplayPosition.
			GlobalConfig.Watermark.ToggleWatermark = cbxWatermarkType.Checked || cbxWatermarkType1.Checked;
			GlobalConfig.Watermark.WatermarkType = cbxWatermarkType.Checked ? 1 : 0;
			if (GlobalConfig.Watermark.WatermarkType == 1)
			{
				// The fallback value 6 is used when the selected value does not parse as an
				// integer.
				GlobalConfig.Watermark.WatermarkPosition = ComUtls.ParseInt(this.rbsDisplayPosition.SelectedValue, 6);
			}
			else
			{
				GlobalConfig.Watermark.WatermarkPosition = ComUtls.ParseInt(this.rbsDisplayPosition1.SelectedValue, 6);
			}

			// Any leading or trailing '#' is stripped and one is put back, so " #ff0000" and
			// "ff0000" both store "#ff0000"; an empty box stores "#".
			GlobalConfig.Watermark.FontColor = "#" + this.txtFontColor.Text.Trim().Trim('#');
			GlobalConfig.Watermark.FontShadowColor = "#" + this.txtFontShadowColor.Text.Trim().Trim('#');
			GlobalConfig.Watermark.DrawFontShadow = this.cbxDrawFontShadow.Checked;
			// Parse fallbacks apply when the value is not numeric: font size 9.0, text opacity 50,
			// image opacity 80.0.
			GlobalConfig.Watermark.FontSize = ComUtls.ParseFloat(this.ddlFontSize.SelectedValue, 9.0f);
			GlobalConfig.Watermark.FontOpacity = ComUtls.ParseInt(this.hdalpha.Value.Trim(), 50);
			GlobalConfig.Watermark.ImageWatermarkOpacity = ComUtls.ParseFloat(this.hdalpha1.Value.Trim(), 80.0f);

		}

		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			SaveObject();
		}

	}
}
