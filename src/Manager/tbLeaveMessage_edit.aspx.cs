/*
 * Edits one message submitted through a custom form, whose answers to the form's own fields are
 * packed into the Other string. On first load it reads the message by OID and fills the fixed
 * fields. It then builds one input per enabled field of that form from tbFields, preselecting the
 * stored answers. An unknown OID goes to the error page. On submit the message is read again, and
 * every posted key carrying a field-type prefix is repacked into Other as "$$id||value$$". The
 * fixed fields are copied from the form and the row is updated. Because the dynamic inputs are not
 * rebuilt before the submit handler runs, their values are read straight from Request.Form, and
 * CerateControls runs again after saving.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Collections;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

using System.Text;
using BlueCrystal.Data;
using FormDB.Entity;
using FormDB;
using System.Data;
using ColumnType = IXTEZO.Web.API.ColumnType;
using IXTEZO.Web.API;
using System.Collections.Generic;

/// <summary>
///自定义留言信息表管理控制层
/// </summary>
namespace IXTEZO.Web.Manager
{
	public partial class tbLeaveMessage_edit : AdminPageSet
	{
		private tbLeaveMessage tbLeaveMessage;

		/// <summary>
		/// This is set only on first load, from the message's OID. On postback it stays 0.
		/// </summary>
		protected int FormID;

		#region override

		protected override string PermissionId { get { return "ixtezo"; } }

		protected override string DelPermissionId { get { return "ixtezo"; } }

		protected override string UpdatePermissionId { get { return "ixtezo"; } }

		protected override string InsertPermissionId { get { return "ixtezo"; } }

		protected override string ItemName { get { return "自定义留言信息表"; } }

		protected override string TableName { get { return "tbLeaveMessage"; } }
		#endregion

		/// <summary>
		/// 页面加载事件
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				FillRanking();
				if (OID > 0)
				{
					tbLeaveMessage = tbLeaveMessage.GetEntity(OID);
					// A found message has a positive ID. Any other result falls through to the
					// error redirect below, as does an OID below 1.
					if (tbLeaveMessage.ID > 0)
					{
						FormID = tbLeaveMessage.OID;
						txtTitle.Text = tbLeaveMessage.Title;
						// The time is shown to the minute, so seconds are lost when the text is
						// parsed back on save.
						txtInputTime.Text = tbLeaveMessage.InputTime.ToString("yyyy-MM-dd HH:mm");
						chkEnable.Checked = tbLeaveMessage.IsEnable;
						// The stored OrderID must match one of the items FillRanking created.
						ddlRanking.SelectedValue = tbLeaveMessage.OrderID.ToString();
						txtManagerReply.Text = tbLeaveMessage.ManagerReply;
						CerateControls();
						SetOtherFieldValue(tbLeaveMessage);
						return;
					}
				}
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
			}
		}

		/// <summary>
		/// 根据表单字段列表生成表单控件
		/// </summary>
		private void CerateControls()
		{
			// Selects the enabled fields of the form the message came from, ordered by OrderID and
			// then ID. This order fixes the display order of the inputs.
			DataTable table = SQLHelp.GetDataTable(string.Format("select * from tbFields where OID='{0}' and IsEnable=1 order by OrderID asc,ID asc", tbLeaveMessage.OID));
			if (table == null || table.Rows.Count == 0)
			{
				RedirectErrorPage(string.Format("表单({0})没有字段。", FormID));
			}
			Hashtable table1 = new Hashtable();
			// The Other string "$$5||Tom$$7||1,3$$" loses its outer '$' characters and splits into
			// pairs, giving 5→"Tom" and 7→"1,3". A repeated field id would make Hashtable.Add
			// throw.
			string tbContent = tbLeaveMessage.Other.Trim(new char[] { '$' });
			string[] tbContents = tbContent.Split(new string[] { "$$" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < tbContents.Length; i++)
			{
				if (!string.IsNullOrEmpty(tbContents[i]))
				{
					string[] strs = tbContents[i].Split(new string[] { "||" }, StringSplitOptions.None);
					// An answer that itself contains "||" splits into more than two parts and is
					// dropped.
					if (strs.Length == 2)
						table1.Add(strs[0], strs[1]);
				}
			}

			#region 生成表单控件
			foreach (DataRow item in table.Rows)
			{
				HtmlGenericControl tr2 = new HtmlGenericControl("div");
				tr2.Attributes.Add("class", "f_cb f_mt25");
				HtmlGenericControl td2 = new HtmlGenericControl("label");
				td2.InnerHtml = "<span class=\"f_pdl15\">" + System.Web.HttpUtility.HtmlEncode(item["Title"].ToString()) + "</span>";
				td2.Attributes.Add("class", "add_label f_fl");
				tr2.Controls.Add(td2);
				HtmlGenericControl td1 = new HtmlGenericControl("div");
				td1.Attributes.Add("class", "add_r f_fl");
				HtmlGenericControl add_sv = new HtmlGenericControl("div");
				add_sv.Attributes.Add("class", "f_cb add_sv");

				// The field's Type column selects the control. Its id becomes the control-name
				// suffix that the submit handler parses back.
				string type = item["Type"].ToString();
				string id = item["id"].ToString();
				//单行文本
				if (type.Equals("text"))
				{
					HtmlGenericControl td_1 = new HtmlGenericControl("span");
					td_1.Attributes.Add("class", "clear_bd f_fl p_inp1");
					TextBox TextBox1 = new TextBox();
					TextBox1.ID = "text_" + id;
					if (table1.ContainsKey(id))
					{
						TextBox1.Text = table1[id].ToString();
					}
					// The Length column sets the maximum length, with 30 as the fallback.
					TextBox1.MaxLength = FormDBTools.ToInt(item["Length"], 30);
					TextBox1.CssClass = "com_input clear_word";
					HtmlGenericControl td_2 = new HtmlGenericControl("i");
					td_2.Attributes.Add("class", "clear_x");
					td_1.Controls.Add(TextBox1);
					td_1.Controls.Add(td_2);
					td1.Controls.Add(td_1);
				}
				//多行文本
				else if (type.Equals("textarea"))
				{
					HtmlGenericControl td_1 = new HtmlGenericControl("div");
					td_1.Attributes.Add("class", "f_cb add_typeset bord_gray");
					TextBox TextBox1 = new TextBox();
					TextBox1.ID = "textarea_" + id;
					if (table1.ContainsKey(id))
					{
						TextBox1.Text = table1[id].ToString();
					}
					TextBox1.MaxLength = FormDBTools.ToInt(item["Length"], 30);
					TextBox1.CssClass = "text_area tx1";
					TextBox1.TextMode = TextBoxMode.MultiLine;
					td_1.Controls.Add(TextBox1);
					td1.Controls.Add(td_1);
				}
				//单选,多选,下拉
				else
				{
					// The stored answer is wrapped in commas, so "1,3" becomes ",1,3,". Several
					// checked boxes post as one comma-joined value, which matches this format.
					string initialValue = table1.ContainsKey(id) ? table1[id].ToString() : "";
					initialValue = "," + initialValue + ",";
					// Option definitions are "$$"-separated. Only entries with exactly three "||"
					// parts are kept, and of those only the text and value are used.
					string[] Items = StringUtls.Split(item["Other"].ToString().Trim(new char[] { '$' }), "$$");
					List<ListItem> listitem = new List<ListItem>();

					if (Items != null && Items.Length > 0)
					{
						for (int i = 0; i < Items.Length; i++)
						{
							string[] strs = StringUtls.Split(Items[i].Trim(new char[] { '|' }), "||");
							if (strs.Length == 3)
							{
								ListItem item1 = new ListItem(strs[0], strs[1]);
								// The value is matched whole between commas, so value "1"
								// is not selected when "10" is stored.
								item1.Selected = initialValue.Contains("," + strs[1] + ",");
								listitem.Add(item1);
							}
						}
					}

					if (type.Equals("radio"))
					{
						HtmlGenericControl td_1 = new HtmlGenericControl("div");
						td_1.Attributes.Add("class", "set_radios");
						RadioButtonList RadioButtonList1 = new RadioButtonList();
						RadioButtonList1.RepeatDirection = RepeatDirection.Horizontal;
						RadioButtonList1.ID = "radio_" + id;
						RadioButtonList1.RepeatLayout = RepeatLayout.Flow;
						foreach (ListItem option in listitem)
						{
							// Radio texts are HTML-encoded before being added to the list.
							option.Text = System.Web.HttpUtility.HtmlEncode(option.Text);
						}
						RadioButtonList1.Items.AddRange(listitem.ToArray());
						td_1.Controls.Add(RadioButtonList1);
						td1.Controls.Add(td_1);
					}
					//多选
					else if (type.Equals("checkbox"))
					{
						HtmlGenericControl td_1 = new HtmlGenericControl("div");
						td_1.Attributes.Add("class", "set_cbs");

						StringBuilder result = new StringBuilder();
						// Checkboxes are written as raw HTML sharing the name checkbox_{id}, so
						// all checked boxes post under one key. Double quotes in a value become
						// single quotes before attribute encoding.
						string temp = "<input type=\"checkbox\" name=\"checkbox_{0}\" value=\"{1}\" {2}><label>{3}</label>";
						for (int i = 0; i < listitem.Count; i++)
						{
							result.AppendFormat(temp,
								item["id"],
								System.Web.HttpUtility.HtmlAttributeEncode(listitem[i].Value.Replace("\"", "'")),
								(listitem[i].Selected == true ? " checked=\"checked\"" : ""),
								System.Web.HttpUtility.HtmlEncode(listitem[i].Text));
						}
						td_1.InnerHtml = "<span>" + result.ToString() + "</span>";
						td1.Controls.Add(td_1);
					}
					//下拉框
					else if (type.Equals("select"))
					{
						HtmlGenericControl td_1 = new HtmlGenericControl("div");
						td_1.Attributes.Add("class", "set_selects");
						DropDownList DropDownList1 = new DropDownList();
						// For a required select, an empty first option is added so that no answer
						// is preselected by default.
						if (bool.Parse(item["IsRequired"].ToString()))
						{
							DropDownList1.Items.Add(new ListItem("请选择...", ""));
						}
						DropDownList1.Items.AddRange(listitem.ToArray());
						DropDownList1.ID = "select_" + id;
						td_1.Controls.Add(DropDownList1);
						td1.Controls.Add(td_1);
					}

				}
				td1.Controls.Add(add_sv);
				tr2.Controls.Add(td1);
				// Each finished row, made of label and input, is appended to the KongJian
				// container in field order.
				KongJian.Controls.Add(tr2);
			}
			#endregion
		}

		/// <summary>
		/// 保存按钮事件
		/// </summary>
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			// The message is read again so that columns this form does not edit keep their stored
			// values.
			tbLeaveMessage = tbLeaveMessage.GetEntity(OID);
			if (tbLeaveMessage.ID > 0)
			{
				string ManagerReply = txtManagerReply.Text.Trim();
				tbLeaveMessage.IsEnable = chkEnable.Checked;
				string[] str = Request.Form.AllKeys;
				// The builder starts with "$$", so text_5=Tom and checkbox_7=1,3 produce
				// "$$5||Tom$$7||1,3$$", the same format CerateControls parses.
				StringBuilder str1 = new StringBuilder("$$");
				string temp = "";
				string temp1 = "";
				string temp2 = "";
				for (int i = 0; i < str.Length; i++)
				{
					temp = str[i];
					// Any key containing one of these prefixes counts. Unchecked boxes and radios
					// post nothing, so their answers drop out of Other.
					if (temp.Contains("text_") || temp.Contains("textarea_") || temp.Contains("radio_") || temp.Contains("checkbox_") || temp.Contains("select_"))
					{

						// The id is everything after the first '_' at or beyond index 4. For
						// example, "textarea_12" gives "12" and "text_5" gives "5".
						temp1 = temp.Substring(temp.IndexOf('_', 4) + 1);
						temp2 = Request.Form[temp];
						str1.Append(temp1 + "||" + temp2 + "$$");
					}
				}
				tbLeaveMessage.ManagerReply = ManagerReply;
				tbLeaveMessage.Other = str1.ToString();
				tbLeaveMessage.Title = this.txtTitle.Text.Trim();
				tbLeaveMessage.IsEnable = chkEnable.Checked;
				// An unparsable time becomes the current time. An unparsable ranking becomes 50.
				tbLeaveMessage.InputTime = txtInputTime.Text.Trim().ParseDateTime(DateTime.Now);
				tbLeaveMessage.OrderID = ddlRanking.SelectedValue.Trim().ParseInt(50);
				GetOtherFieldValue(tbLeaveMessage);
				int result = tbLeaveMessage.Updata();
				SaveObjectNotify(result, txtTitle.Text.Trim() + "(OID:" + OID + ")");
				// The inputs are rebuilt after saving so the response shows the form with the new
				// values.
				CerateControls();
			}
		}
	}
}
