/*
 * Exports orders as a GB2312 CSV download, filtered by the order state and payment state chosen in
 * two drop-down lists. On first load BindOrderState and BindPaymentState fill those lists from
 * OCache. btnSubmit_Click then calls GetData, which builds SqlWhere, runs the query into the
 * shared DT field and returns the select list; the aliases in that list become both the CSV header
 * and the column names read from each row. State IDs are replaced by their titles with one lookup
 * per cell, and commas and line breaks inside values are neutralised before the file is written to
 * the response. btnSubmit_Click2 is a second export over tbOrderDirect with a fixed field list and
 * hard-coded headers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.Components; using NVelocity.Runtime;
namespace IXTEZO.Web.Manager
{
    public class order_export : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition cur;
        protected System.Web.UI.WebControls.DropDownList ddlOrderState;
        protected System.Web.UI.WebControls.DropDownList ddlPaymentState;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

        #region 类属性方法
        /// <summary>
        /// 对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 获取 HttpApplication 对象全局实例
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion

        #region 构造

        /// <summary>
        /// 权限ID
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                // Each permission id is looked up under orders.aspx rather than this page, with a
                // separate key for each action.
                return this.InItPermissionIDS("orders.aspx", "permission");
            }
        }

        /// <summary>
        /// 删除权限ID
        /// </summary>
        protected override string DelPermissionId
        {
            get
            {
                return this.InItPermissionIDS("orders.aspx", "delpermission");
            }
        }

        /// <summary>
        /// 修改权限ID
        /// </summary>
        protected override string UpdatePermissionId
        {
            get
            {
                return this.InItPermissionIDS("orders.aspx", "updatepermission");
            }
        }

        /// <summary>
        /// 添加权限ID
        /// </summary>
        protected override string InsertPermissionId
        {
            get
            {
                return this.InItPermissionIDS("orders.aspx", "insertpermission");
            }
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "资料导出";
            }
        }

        /// <summary>
        /// 数据库表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbOrderDirect"; }
        }
        /// <summary>
        /// 填充订单状态
        /// </summary>
        private void BindOrderState()
        {
            // Adds a placeholder with an empty value, then one item per cached order state with
            // Title as text and ID as value. It reuses the DT field, which the export code later
            // overwrites.
            this.DT = OCache.OrderStates;
            string TextField = "Title";
            string ValueField = "ID";
            this.ddlOrderState.Items.Add(new ListItem("请选择订单状态", ""));
            foreach (DataRow dr in this.DT.Rows)
            {
                ListItem item = new ListItem(dr[TextField].ToString(), dr[ValueField].ToString());
                this.ddlOrderState.Items.Add(item);
            }
        }


        /// <summary>
        /// 填充支付状态
        /// </summary>
        private void BindPaymentState()
        {
            // Same pattern for payment states, read from OCache.PaymentStates.
            this.DT = OCache.PaymentStates;
            string TextField = "Title";
            string ValueField = "ID";
            this.ddlPaymentState.Items.Add(new ListItem("请选择支付状态", ""));
            foreach (DataRow dr in this.DT.Rows)
            {
                ListItem item = new ListItem(dr[TextField].ToString(), dr[ValueField].ToString());
                this.ddlPaymentState.Items.Add(item);
            }
        }
        #endregion

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {

            // Items are appended, so the lists are filled only on first load; on postbacks view
            // state restores them, and the selected values reach the export handlers.
            if (!IsPostBack)
            {
                BindOrderState();
                BindPaymentState();
            }
            // The position trail is added on every request, postbacks included, with orders.aspx
            // as the link for this item.
            cur.Add("订单管理", "###");
            cur.Add(this.ItemName, "orders.aspx");
        }
        #endregion

        #region 导出操作
        /// <summary>
        /// 导出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click2(object sender, EventArgs e)
        {
            // The export is abandoned when page validation fails.
            if (!this.IsValid)
            {
                return;
            }
            #region 获取需要输出的数据
            string Path = IOUtls.GetMapPath("/Uploadfiles/OutPortUser.csv");
            // A placeholder's empty value reads as 0, which GetSQLWhere leaves out of the filter.
            int OrderState = ComUtls.ParseInt(this.ddlOrderState.SelectedValue, 0);
            int PaymentState = ComUtls.ParseInt(this.ddlPaymentState.SelectedValue, 0);
            this.SLSQLWhere.Clear();
            this.SLSQLWhere.Add("Enable,int,0,=", 1);
            this.SLSQLWhere.Add("OrderState,int,0,=", OrderState);
            this.SLSQLWhere.Add("PayState,int,0,=", PaymentState);
            this.SqlWhere = ComUtls.GetSQLWhere(this.SLSQLWhere);
            //获取数据列和标题
            string ShowedFields = "UserName,ESN,MPhone,Phone,Email,UserRemark,EKN,OrderNo,EUN,OrderState,PayState,AdminRemark,InputTime";

            // Reads every enabled row of tbOrderDirect with the fixed field list; the field names
            // also serve as the DataRow column names below.
            this.DT = DbSession.Default.FromSql("Select " + ShowedFields + " from tbOrderDirect  where Enable=1").ToDataTable();

            int itemCount = DT.Rows.Count;
            // With no rows, an alert script that returns to this page is handed to
            // RedirectErrorPage.
            if (itemCount.Equals(0))
            {
                this.RedirectErrorPage("<script>alert('您选择的条件没有任何用户资料可以输出，请选择其他的条件。');window.location.href='/manager/order_export.aspx'</script>");
            }
            // Splitting the field list gives the column order used for both the header and the
            // rows.
            string[] strArrFields = StringUtls.Split(ShowedFields, ",");
            string strLine = "";
            string strTitle = "";
            string str = "";
            StringBuilder builder = new StringBuilder();
            //列头
            for (int j = 0; j < 1; j++)
            {
                // The surrounding loop runs once, so this builds the single header line: each
                // field name maps to a fixed label, and a comma follows every label except the
                // last.
                for (int i = 0; i < strArrFields.Length; i++)
                {
                    str = strArrFields[i].ToString();
                    if (str == "UserName")
                    {
                        strTitle += "用户名";
                    }
                    if (str == "ESN")
                    {
                        strTitle += "产品名称";
                    }
                    if (str == "MPhone")
                    {
                        strTitle += "手机";
                    }
                    if (str == "Phone")
                    {
                        strTitle += "固定电话";
                    }
                    if (str == "Email")
                    {
                        strTitle += "邮箱";
                    }
                    if (str == "UserRemark")
                    {
                        strTitle += "邮编";
                    }
                    if (str == "EKN")
                    {
                        strTitle += "详细地址";
                    }
                    if (str == "OrderNo")
                    {
                        strTitle += "订单IP";
                    }
                    if (str == "EUN")
                    {
                        strTitle += "支付方式";
                    }
                    if (str == "OrderState")
                    {
                        strTitle += "订单状态";
                    }
                    if (str == "PayState")
                    {
                        strTitle += "支付状态";
                    }
                    if (str == "AdminRemark")
                    {
                        strTitle += "备注";
                    }
                    if (str == "InputTime")
                    {
                        strTitle += "提交时间";
                    }
                    if (i < strArrFields.Length - 1)
                    {
                       strTitle  += ","; 
                    }
                }                
                builder.AppendLine(strTitle);
            }

            // Reused for each cell's state-title lookup.
            DataTable drOrderState=null;
            DataTable drPaymentState=null;
            foreach (DataRow dr in DT.Rows)
            {
                for (int i = 0; i < strArrFields.Length; i++)
                {                    
                    // Empty values and the text "-1" are written as 暂无数据; for example, a PayState
                    // of -1 never reaches the lookup.
                    if (dr[strArrFields[i]].ToString() == "" || dr[strArrFields[i]].ToString() == "-1")
                    {
                        strLine = strLine + "暂无数据";
                        if (i < strArrFields.Length - 1)
                        {
                            strLine = strLine + ",";
                        }
                    }
                    else
                    {
                        if (strArrFields[i].ToString() == "OrderState")
                        {
                             // One query per row against tbOrderState by the stored ID. When no
                             // row matches, nothing is written for the cell but the separator
                             // still is, which leaves an empty column.
                             drOrderState = DbSession.Default.From<tbOrderState>().Where(
                                    tbOrderState._.ID == Convert.ToInt32(dr[strArrFields[i]].ToString())
                                    ).ToDataTable();
                            if (drOrderState.Rows.Count > 0)
                            {
                                strLine = strLine + drOrderState.Rows[0]["title"].ToString();
                            }
                            if (i < strArrFields.Length - 1)
                            {
                                strLine = strLine + ",";
                            }
                        }
                        else if (strArrFields[i].ToString() == "PayState")
                        {
                             // Same lookup, against tbPayState.
                             drPaymentState = DbSession.Default.From<tbPayState>().Where(
                                    tbPayState._.ID == Convert.ToInt32(dr[strArrFields[i]].ToString())
                                    ).ToDataTable();
                            if (drPaymentState.Rows.Count > 0)
                            {
                                strLine = strLine + drPaymentState.Rows[0]["title"].ToString();
                            }
                            if (i < strArrFields.Length - 1)
                            {
                                strLine = strLine + ",";
                            }
                        }
                        else
                        {
                            // Commas become full-width commas and CR/LF become spaces, so a value
                            // cannot add columns or lines: "A,B\nC" is written as "A，B C".
                            strLine = strLine + dr[strArrFields[i]].ToString().Replace(",", "，").Replace("\r", " ").Replace("\n", " ");
                            if (i < strArrFields.Length - 1)
                            {
                                strLine = strLine + ",";
                            }
                        }
                    }
                }
                builder.AppendLine(strLine);
                // Reset for each row, because strLine accumulates across the field loop.
                strLine = "";
            }

            // Clear drops any markup buffered so far, so the response holds only the CSV.
            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "gb2312";
            // The text is encoded as GB2312 and the charset header names that encoding, so the
            // Chinese headers and values are sent in it.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.ContentType = "application/ms-excel";//设置输出文件类型为csv   
            // UrlDecode leaves "UserList" unchanged, so the attachment is named UserList.csv while
            // the content type stays application/ms-excel.
            Response.AddHeader("content-disposition", "attachment;   filename=" + System.Web.HttpUtility.UrlDecode("UserList", System.Text.Encoding.UTF8) + ".csv");
            this.EnableViewState = false;
            Response.Write(builder);
            // Response.End stops the rest of the page lifecycle, so no page markup follows the
            // CSV.
            Response.End();
            #endregion
        }
        #endregion
        /// <summary>
        /// 导出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!this.IsValid)
            {
                return;
            }
            #region 获取需要输出的数据
            string Path = IOUtls.GetMapPath("/Uploadfiles/OutPortUser.csv");
            //获取数据列和标题
            string strs = GetData();
            int itemCount = DT.Rows.Count;
            if (itemCount.Equals(0))
            {
                this.RedirectErrorPage("<script>alert('您选择的条件没有任何用户资料可以输出，请选择其他的条件。');window.location.href='/manager/order_export.aspx'</script>");
            }
            // No single item in the select list contains a comma, so splitting on commas yields
            // one entry per output column.
            string[] strArrFields = StringUtls.Split(strs, ",");
            string strLine = "";
            string str = "";
            string strLocalField = "";
            int point = 0;
            StringBuilder builder = new StringBuilder();
            StringBuilder builderhd = new StringBuilder();
            //列头
            for (int i = 0; i < strArrFields.Length; i++)
            { 
                str = strArrFields[i];
                // The header is the text after the last "as": "UserName as 用户名" gives 用户名. An item
                // without "as" is kept whole, and any commas in a header become full-width.
                point = str.LastIndexOf("as"); 
                if (point > 0)
                {
                  str=  str.Substring(point + 2).Trim(); 
                }
                builderhd.Append(str.Replace(",", "，")).Append(",");
                
            }
            // The headers are split again and used as the field list, because the DataTable
            // columns carry the alias names rather than the source column names.
            strArrFields = StringUtls.Split(builderhd.ToString().TrimEnd(','), ",");
            builder.AppendLine(builderhd.ToString().TrimEnd(','));
            DataTable drOrderState = null;
            DataTable drPaymentState = null;
            foreach (DataRow dr in DT.Rows)
            {
                for (int i = 0; i < strArrFields.Length; i++)
                {
                    strLocalField = strArrFields[i];
                    object obj = dr[strLocalField];
                    // A null or a boxed int -1 becomes empty. DBNull is not null, but its ToString
                    // is empty, so it also skips the lookup below and produces an empty cell.
                    if (obj == null || obj.Equals(-1))
                    {
                        obj = "";
                    }
                    if (!string.IsNullOrEmpty(obj.ToString()))
                    {
                        // Lower-casing lets "orderstate" match an unaliased column; with GetData's
                        // aliases, the Chinese labels are the cases that match. An unmatched state
                        // ID keeps its numeric value.
                        switch (strLocalField.ToLower())
                        {
                            case "orderstate":
                            case "订单状态":
                                //订单状态
                                drOrderState = DbSession.Default.From<tbOrderState>().Where(
                                    tbOrderState._.ID == Convert.ToInt32(obj.ToString())
                                    ).ToDataTable();
                                if (drOrderState.Rows.Count > 0)
                                {
                                    obj = drOrderState.Rows[0]["Title"].ToString();
                                }
                                break;
                            case "paystate":
                            case "支付状态":
                                //支付状态
                                drPaymentState = DbSession.Default.From<tbPayState>().Where(
                                    tbPayState._.ID == Convert.ToInt32(obj.ToString())
                                    ).ToDataTable();
                                if (drPaymentState.Rows.Count > 0)
                                {
                                    obj = drPaymentState.Rows[0]["Title"].ToString();
                                }
                                break; 
                        } 
                    }
                    // Same escaping as the other export; every value, looked up or not, passes
                    // through it.
                    strLine += obj.ToString().Replace(",", "，").Replace("\r"," ").Replace("\n"," ");
                    if (i < strArrFields.Length - 1)
                    {
                        strLine += ",";
                    }
                }
                builder.AppendLine(strLine);
                strLine = "";
            }

            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "gb2312";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.ContentType = "application/ms-excel";//设置输出文件类型为csv   
            Response.AddHeader("content-disposition", "attachment;   filename=" + System.Web.HttpUtility.UrlDecode("UserList", System.Text.Encoding.UTF8) + ".csv");
            this.EnableViewState = false;
            Response.Write(builder);
            Response.End();
            #endregion
        }


        protected virtual string GetData()
        {
            // An empty or non-numeric selection, as the placeholders give, parses to -1. Only
            // positive IDs add a filter, so choosing state 3 appends " and OrderState=3".
            int orderState = ComUtls.ParseInt(this.ddlOrderState.SelectedValue, -1);
            int paystate = ComUtls.ParseInt(this.ddlPaymentState.SelectedValue, -1);
            // SqlWhere starts fresh on each call and always requires Enable=1; the query puts
            // "where 1=1 " in front so that every condition can begin with " and ".
            this.SqlWhere = string.Empty;
            this.SqlWhere += string.Format(" and {0}={1}", "Enable", "1");

            if (orderState > 0)
            {
                //订单状态
                this.SqlWhere += string.Format(" and {0}={1}", "OrderState", orderState);
            }
            if (paystate > 0)
            {//支付状态
                this.SqlWhere += string.Format(" and {0}={1}", "PayState", paystate);
            }
            // Each alias becomes both a DataTable column name and a CSV header; the address column
            // joins City, Province and Address with hyphens.
            string ShowedFields = "UserName as 用户名,MPhone as 手机号码,Phone as 电话,Email as 邮箱,UserRemark as 用户备注,OrderNo as 订单号,ActOrderAccount as 订单金额,OrderState as 订单状态,PayState as 支付状态,(City + '-' + Province + '-' + Address) as 收货地址,AdminRemark as 管理员备注,InputTime as 提交时间";

            // Only parsed integers and fixed text enter the query string, and the result replaces
            // this.DT.
            this.DT = DbSession.Default.FromSql("select " + ShowedFields + " from tbOrder where 1=1 " + this.SqlWhere).ToDataTable();
            //获取数据列和标题
            return ShowedFields;
        }
    }
}
