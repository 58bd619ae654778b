/*
 * Lets a signed-in mobile user list, add, edit and delete their own delivery addresses. The first
 * GET and every successful change call BindObjects, which loads the user's rows, adds a display
 * column combining both phone numbers, and binds the repeater. The edit link fills the shared form
 * and stores the row's ID in hdnOID. btnSubmit_Click reads that hidden value to choose between
 * updating an owned row and inserting a new one within the configured capacity. Every query is
 * scoped to UserEnt.ID through the page's NWhere member, which each handler reassigns before use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Oran.WebControl;
using IXTEZO.Entities;
using IXTEZO.OEnum.Common;
using IXTEZO.BLL;
using IXTEZO.OConfig;
using BlueCrystal.Data;
using System.Data;

namespace IXTEZO.Web.Mobile.Paycenter
{
    /// <summary>
    /// 我的收货地址
    /// </summary>
    public class User_MyAddress : IXTEZO.Web.Mobile.Paycente.MobileUserPage, System.Web.SessionState.IRequiresSessionState
    {
        protected Repeater rpt;
        protected HiddenField hdnOID;
        protected HtmlGenericControl formTitle;
        protected HtmlGenericControl pAddrTools;
        protected TextBox txtAddrName;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected ChinaRegion regionAddr;
        protected TextBox txtAddrAddr;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox txtAddrMobile;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected CheckBox chkAddNewAddr;
        protected Button btnSubmit;
        protected HtmlForm form1;

        /// <summary>
        /// Name of the extra column that BindObjects adds to the table, holding ready-made phone
        /// and mobile HTML for the repeater to show.
        /// </summary>
        protected string TEL_COLUMN_TITLE = "__tel__";

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        public override bool IsLogin
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// page_load 运行时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request; on postbacks the click handlers rebind after they
            // change data, so the list and the form are not reset before a handler runs.
            if (IsPostBack)
            {
                return;
            }
            BindObjects();
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Warning);
                return;
            }

            if (string.IsNullOrEmpty(regionAddr.ParentRegion) || string.IsNullOrEmpty(regionAddr.ChildRegion))
            {
                ShowMsgBox("请选择所在区域！", MessageType.Warning);
                return;
            }

            // A missing or unparsable value becomes -1, the add path; a positive value comes from
            // lnkUpldate_Click and selects the edit path.
            int oid = ComUtls.ParseInt(hdnOID.Value, -1);
            if (oid > 0)//修改地址时只允许修改自己的地址
            {
                // Matching on both the user and the ID makes the edit go ahead only when the
                // posted ID belongs to the signed-in user.
                NWhere = tbUserAddress._.UserID == UserEnt.ID & tbUserAddress._.ID == oid;
                if (DbSession.Default.Count<tbUserAddress>(NWhere) == 0)
                {
                    ShowMsgPage("收货地址不存在。", MessageType.Error);
                    return;
                }
            }
            if (oid < 0)//添加新地址时验证数量不超过限制
            {
                int maxCount = GlobalConfig.MyAddressCapacity;
                NWhere = tbUserAddress._.UserID == UserEnt.ID;
                int addressCount = DbSession.Default.Count<tbUserAddress>(NWhere);
                // For example, with a capacity of 10 a user who already has 10 addresses is
                // refused, while one with 9 may add a tenth.
                if (addressCount >= maxCount)
                {
                    ShowMsgBox(string.Format(
                        "对不起，您的收货人地址容量已满（{0}条），请删除至少一条现有收货人地址才能添加新的收货人地址。", 
                        maxCount), MessageType.Warning);
                    return;
                }
            }
            
            #region  旧的逻辑
            // The phone, zip and email boxes are looked up by ID and may be absent from the
            // markup, so each is used only when found.
            TextBox telBox = FindControl("txtAddrTel") as TextBox;
            string strphones = "";
            if (telBox != null)
            {
                strphones = HttpUtility.HtmlEncode(telBox.Text.Trim());
                string cnRegex = "--";
                string enRegex = @"\d{1,4}-\d{6,8}-(\d{3,5})?";
                // Neither pattern is anchored, so the check passes when the encoded text contains
                // "--" anywhere or contains a part like "010-12345678-" (digits, hyphen, 6 to 8
                // digits, hyphen); an empty phone skips the check.
                if (!string.IsNullOrEmpty(strphones) && (!System.Text.RegularExpressions.Regex.Match(strphones, cnRegex).Success) && (!System.Text.RegularExpressions.Regex.Match(strphones, enRegex).Success))
                {
                    ShowMsgBox("电话号码格式错误。");
                    return;
                }
            }
            #endregion

            tbUserAddress newAddr = new tbUserAddress();
            // The edit path sets the existing ID and attaches the entity before saving; the add
            // path stamps InputTime instead, which the list uses for ordering.
            if (oid > 0)
            {
                newAddr.ID = oid;
                newAddr.Attach();
            }
            else
            {
                newAddr.InputTime = DateTime.Now;
            }
            // Name, address and region text are HTML-encoded before storage, which is why
            // lnkUpldate_Click decodes them when refilling the form.
            newAddr.Address = HttpUtility.HtmlEncode(txtAddrAddr.Text.Trim());
            newAddr.City = HttpUtility.HtmlEncode(regionAddr.ChildRegion);
            newAddr.ChnName = HttpUtility.HtmlEncode(txtAddrName.Text.Trim());
            newAddr.MPhone = txtAddrMobile.Text.Trim();
            newAddr.Province = HttpUtility.HtmlEncode(regionAddr.ParentRegion);

            newAddr.Phone = strphones;
            newAddr.UserID = UserEnt.ID;

            telBox = FindControl("txtAddrZip") as TextBox;
            if (telBox != null)
            {
                newAddr.ZipCode = telBox.Text.Trim();
            }

            telBox = FindControl("txtEmail") as TextBox;
            if (telBox != null)
            {
                newAddr.Email = telBox.Text.Trim();
            }

            // With every row given the same OrderID, the list order falls back to InputTime
            // descending, so the newest address shows first.
            newAddr.OrderID = 50;//默认的排序

            int cnt = DbSession.Default.Save(newAddr);


            string msg = string.Empty;
            if (oid > 0)
            {
                msg = "修改";
            }
            else
            {
                msg = "新增";
            }
            msg += "收货地址";

            // The list is rebound only when the save affected at least one row.
            if (cnt > 0)
            {
                msg += "成功";
                BindObjects();
            }
            else
            {
                msg += "失败";
            }

            ShowMsgPage("收货地址", "/mobile/paycenter/MyAddress.aspx", string.Format(
                "<li>{0}</li><li>{1}</li>",
                msg, "<a href='/mobile/paycenter/MyAddress.aspx'>返回我的收货地址</a>"
                ), cnt > 0 ? MessageType.Success : MessageType.Error);
        }

        private void BindObjects()
        {
            // Filter, sort order and field list are assigned to page members before the fetch
            // below, which requests up to 200 rows.
            NWhere = tbUserAddress._.UserID == UserEnt.ID;
            this.NOrder = tbUserAddress._.OrderID.Asc & tbUserAddress._.InputTime.Desc;
            NField = new Field[]{
                tbUserAddress._.ID,
                tbUserAddress._.Address,
                tbUserAddress._.City,
                tbUserAddress._.ChnName,
                tbUserAddress._.Email,
                tbUserAddress._.MPhone,
                tbUserAddress._.Province,
                tbUserAddress._.ZipCode,
                tbUserAddress._.Phone
            };
            DT = GetDataTableByFull<tbUserAddress>(200);
            // When the user has no addresses, the repeater is bound to the empty table so no
            // stale rows remain.
            if (DT.Rows.Count == 0)
            {
                rpt.DataSource = DT;
                rpt.DataBind();
                DT.Dispose();
                return;
            }


            #region 添加一个新列
            // The column is added only when rows exist, since the empty case has already returned.
            DT.Columns.Add(new DataColumn(TEL_COLUMN_TITLE, typeof(string)));
            foreach (DataRow dr in DT.Rows)
            {
                // For example, Phone "010-12345678" with an empty MPhone yields
                // "<p>电话：010-12345678</p>"; when both are empty the column holds an empty string.
                string tel = dr[tbUserAddress._.Phone.Name].ToString();
                string mobile = dr[tbUserAddress._.MPhone.Name].ToString();
                string val = string.Empty;
                if (tel.Length > 0)
                {
                    val = string.Format("<p>电话：{0}</p>", HttpUtility.HtmlEncode(tel));
                }

                if (mobile.Length > 0)
                {
                    val += string.Format("<p>手机：{0}</p>", HttpUtility.HtmlEncode(mobile));
                }

                dr[TEL_COLUMN_TITLE] = val;
            }
            #endregion

            rpt.DataSource = DT;
            rpt.DataBind();
            DT.Dispose();

        }

        protected void lnkDel_Click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            int del_oid = ComUtls.ParseInt(btn.CommandArgument, -1);
            // The CommandArgument carries the row ID; filtering on UserEnt.ID as well means the
            // delete can only remove the signed-in user's own row, and an unparsable ID (-1)
            // deletes nothing and shows the failure message.
            NWhere = tbUserAddress._.UserID == UserEnt.ID & tbUserAddress._.ID == del_oid;
            int cnt = DbSession.Default.Delete<tbUserAddress>(NWhere);
            if (cnt > 0)
            {
                BindObjects();
                ShowMsgBox("删除收货人成功。", MessageType.Success);
            }
            else ShowMsgBox("删除收货人失败，请稍候重试。", MessageType.Error);
        }

        protected void lnkUpldate_Click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            int del_oid = ComUtls.ParseInt(btn.CommandArgument, -1);
            // Fetched by ID alone, so the owner is compared afterwards and a row belonging to
            // another user is reported as not existing.
            tbUserAddress ent = DbSession.Default.Get<tbUserAddress>(del_oid);
            if (ent == null || ent.UserID != UserEnt.ID)
            {
                ShowMsgPage("收货地址不存在。", MessageType.Error);
                return;
            }
            txtAddrAddr.Text = HttpUtility.HtmlDecode(ent.Address);
            TextBox box1 = FindControl("txtEmail") as TextBox;
            if (box1 != null)
            {
                box1.Text = ent.Email;
            }

            txtAddrMobile.Text = ent.MPhone;
            txtAddrName.Text = HttpUtility.HtmlDecode(ent.ChnName);

            box1 = FindControl("txtAddrZip") as TextBox;
            if (box1 != null)
            {
                box1.Text = ent.ZipCode;
            }
            regionAddr.ParentRegion = HttpUtility.HtmlDecode(ent.Province);
            regionAddr.ChildRegion = HttpUtility.HtmlDecode(ent.City);
            // Storing the ID in the hidden field makes the next submit take the edit path in
            // btnSubmit_Click.
            hdnOID.Value = ent.ID.ToString();

            box1 = FindControl("txtAddrTel") as TextBox;
            if (box1 != null)
            {
                box1.Text = ent.Phone;
            }

            formTitle.InnerHtml = "修改收货人地址";
            btnSubmit.Text = "修改";
        }
    }
}
