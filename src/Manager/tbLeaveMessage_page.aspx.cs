/*
 * Lists the messages of one custom form, given by OID, with a column for each enabled,
 * list-visible field in tbFields. Fields is loaded once per page instance; it feeds the header
 * repeaters, and a copy of it is made for each row to show that message's values. Each message
 * keeps its field values in its Other column as "$$id||value$$" segments: BindBatch can search
 * inside one field's segment, and rptContent_ItemDataBound parses the segments back into a value
 * for each field. Without a positive OID, or with no fields, the page redirects to tbForms.aspx.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class tbLeaveMessage_page : AdminPageSet
	{
		/// <summary>
		/// 字段表
		/// </summary>
        DataTable _Fields;
        protected System.Web.Profile.DefaultProfile Profile { get { return this.Context.Profile as System.Web.Profile.DefaultProfile; } }
        protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }


        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }
        protected override string ItemName { get { return "自定义留言信息表"; } }
        protected override string TableName { get { return "tbLeaveMessage"; } }
        /// <summary>
        /// 字段表
        /// </summary>
        public DataTable Fields
        {
			get
			{
				// The query runs on first access only; later reads reuse the table until the
				// setter replaces it.
				if (this._Fields == null) {
					this._Fields = FormDB.SQLHelp.GetDataTable(string.Format("select * from tbFields where OID='{0}' and IsEnable=1 and IsListShow=1 order by OrderID asc,ID asc",base.OID));
				}
				return this._Fields;
			}
			set
			{
				this._Fields = value;
			}
		}


		protected void Page_Load(object sender, EventArgs e)
		{
            // Breadcrumb entries are added on every request, before the postback check.
            this.loc.Add("自定义表单","#");
            this.loc.Add("在线留言", "#");
            if (IsPostBack) return;
            // Because && short-circuits, the tbFields query runs only when OID is positive.
            if (base.OID > 0 && Fields.Rows.Count > 0)
            {
                this.BindBatch();
            }
            else 
            {

                Response.Redirect("tbForms.aspx");
            }

		}
		protected virtual void BindBatch()
		{

            titles.DataSource = Fields;
            titles.DataBind();
            titles01.DataSource = Fields;
            titles01.DataBind();

            // The base filter limits rows to this form's messages.
            SqlWhere = "OID=" + OID;
            int Field = -1;
            if (!string.IsNullOrEmpty(SqlKeyword) && !string.IsNullOrEmpty(QS("field")))
            {
                // Single quotes are doubled before the keyword is placed in the SQL text.
                string keyword = SqlKeyword.Replace("'", "''");
                // A positive field id searches inside the Other column. Values there are stored as
                // "$$id||value$$", so for field 3 the keyword must lie between "$$3||" and the next "$$".
                if ((Field = IXTEZO.ComUtls.ParseInt(QS("field"), -1)) > 0)
                {
                   string prefix = "$$" + Field + "||";
                   // Take field 3 with keyword "abc": the prefix is "$$3||" (length 5). The clause
                   // requires the prefix to appear in Other, "abc" to appear at or after the
                   // prefix start plus 5 (the start of the value), and that match's position plus
                   // 3 to be no greater than the position of the next "$$". Only the first prefix
                   // and the first keyword match after it are tested.
                   SqlWhere += string.Format(" and CHARINDEX('{0}', Other) > 0 and CHARINDEX('{1}', Other, CHARINDEX('{0}', Other) + {2}) > 0 and CHARINDEX('{1}', Other, CHARINDEX('{0}', Other) + {2}) + {3} <= CHARINDEX('$$', Other, CHARINDEX('{0}', Other) + {2}) ", prefix, keyword, prefix.Length, SqlKeyword.Length);
                }
                else if (!string.IsNullOrEmpty(SqlField) && Regex.IsMatch(SqlField, @"^\w+$"))
                {
                    // Otherwise, a field name made only of word characters is searched as a column
                    // with LIKE.
                    SqlWhere += string.Format(" and {0} Like '%{1}%' ", SqlField, keyword);
                }
            }
            this.BindRepeatAndPager("tbLeaveMessage", "*", SqlWhere, "OrderID asc,InputTime desc");
		}

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
        }
        protected void rptContent_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string RegValues = drv["Other"].ToString();
                Repeater XiangXi = (Repeater)e.Item.FindControl("XiangXi");

                // Copying keeps the added "value" column out of the shared Fields table, which the
                // header repeaters and the other rows also use.
                DataTable tableResult = Fields.Copy();

                Hashtable hashtableValues = new Hashtable();
                if (tableResult.Rows.Count > 0)
                {


                DataColumn aColumn01 = new DataColumn();

                aColumn01.AllowDBNull = true;
                aColumn01.ColumnName = "value";				
                aColumn01.DataType = System.Type.GetType("System.String");
                aColumn01.DefaultValue = "";

                tableResult.Columns.Add(aColumn01);


                // Empty pieces are skipped, and each remaining piece is split on "||": "3||Tom"
                // gives key "3" and value "Tom". A piece without "||" is ignored, and only the
                // first value seen for an id is kept.
                string[] strArr = StringUtls.Split(RegValues, "$$");
                if (strArr != null && strArr.Length > 0)
                {
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strArr[i]))
                        {
                            string[] thestr = StringUtls.Split(strArr[i], "||");
                            if (thestr != null && thestr.Length > 1)
                            {
                                if (!hashtableValues.ContainsKey(thestr[0]))
                                {
                                    hashtableValues.Add(thestr[0], thestr[1]);
                                }
                            }
                        }
                    }
                }


                foreach (DataRow row in tableResult.Rows)
                {
                    // Keys are matched as strings against the tbFields ID; a field with no stored
                    // value keeps the default "".
                    string key = row["ID"].ToString();
                    if (hashtableValues.ContainsKey(key))
                    {
                        row["value"] = hashtableValues[key];
                    }
                }

                // The nested repeater shows one entry for each field of this message.
                XiangXi.DataSource = tableResult;
                XiangXi.DataBind();
                }

               
            }
        }
	}
}
