/*
 * Lists orders that carry a customer satisfaction rating (EndingColumn greater than 0), with their
 * remark, order number and time. BindBatch adds the rating filter, fetches one page into DT and
 * appends a text column that holds the rating label. It then binds DT to the repeater and pager.
 * LinkButton_Click reruns BindBatch after the base list action.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class order_return_receipt : AdminPageSet
    {
        /// <summary>
        /// Name of the computed column that InitColumn adds to DT for the rating label.
        /// </summary>
        protected const string ENDING_COLUMN_NAME = "__ending__";

        protected override string ItemName
        {
            get { return "客户订单满意度回馈"; }
        }

        protected override string TableName
        {
            get { return "tbOrder"; }
        }
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(false,tbOrder._.EndingColumn, tbOrder._.EndingRemark, tbOrder._.OrderNo, tbOrder._.InputTime,tbOrder._.ID);
        protected void Page_PreLoad(object sender, System.EventArgs e)
        {

        }
        protected void Page_Load(Object sender, EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();
        }

        protected void BindBatch()
        {
            // The leading " and " joins the rating filter onto the conditions already in SqlWhere,
            // before the base adjusts the combined clause.
            SqlWhere += " and [EndingColumn] > 0";
            SqlWhere = base.AdjustmentSqlWhere(SqlWhere);
            // RecordCountVariable is passed by ref so the total count comes back with the page of
            // rows.
            DT = MQuery.GetBatch(TableName, base.PK, ShowedFields, base.SqlOrder, base.SqlWhere, base.PageSize, base.PageIndex, ref RecordCountVariable);
            // Must run after DT is filled and before binding, so that every bound row already has
            // its label.
            InitColumn();
            base.BindRepeatAndPager();
        }

        private void InitColumn()
        {
            // The column is added before the loop so that each row can be assigned.
            DT.Columns.Add(new DataColumn(ENDING_COLUMN_NAME, typeof(string)));
            //表格每行执行
            foreach (DataRow row in DT.Rows)
            {
                // Expects a non-null int in every row; the "> 0" filter excludes NULL ratings.
                int EndingColumn = (int)row[tbOrder._.EndingColumn.Name];
                // Ratings 1 to 4 map to fixed labels, from very satisfied (1) down to poor (4);
                // any other value, for example 5, falls to the default label.
                switch(EndingColumn){
                    case 1:
                         row[ENDING_COLUMN_NAME] = "非常满意";
                        break;
                    case 2:
                        row[ENDING_COLUMN_NAME] = "满意";
                        break;
                    case 3:
                        row[ENDING_COLUMN_NAME] = "一般";
                        break;
                    case 4:
                        row[ENDING_COLUMN_NAME] = "差";
                        break;
                    default:
                        row[ENDING_COLUMN_NAME] = "unkonwn";
                        break;
                }
            }
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            base.ActionLinkButton_Click(sender, e, this.BindBatch);
        }

    }
}
