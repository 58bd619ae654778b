/*
 * Manages a member's saved delivery addresses: listing them, adding or editing one through a
 * single form, and deleting. Page_Load binds the list only on the first load. The edit link fills
 * the form and stores the address ID in hdnOID. btnSubmit_Click treats a positive hdnOID as an
 * update, and a missing or negative one as an insert that must pass the capacity limit. The phone
 * comes either from three optional fields (area code, number, extension) or from one combined
 * field, whichever the markup contains. It is stored as hyphen-joined text, which the edit handler
 * splits again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Text.RegularExpressions;
using System.Data;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UI;

using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.OConfig;
using System.Data.SqlClient;

namespace IXTEZO.Web.User
{
    public class User_MyAddress : IXTEZO.Web.UI.MembershipPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected Repeater rpt;
        protected HiddenField hdnOID;
        protected HtmlGenericControl formTitle;
        protected TextBox txtAddrName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Oran.WebControl.ChinaRegion regionAddr;
        protected TextBox txtAddrAddr;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox txtAddrMobile;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected Button btnSubmit;
        protected HtmlForm form1;

        #region 属性
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// Name of the extra column BindObjects adds so that each repeater row can show ready-made
        /// phone and mobile HTML.
        /// </summary>
        protected string TEL_COLUMN_TITLE = "__tel__";

        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "addr";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("我的收货地址", string.Empty);
            this.Title = @"我的收货地址 - 会员中心";

            if (IsPostBack)
                return;

            BindObjects();
        }

        #region Events

        /// <summary>
        /// 地址修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                this.ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Error);
                return;
            }

            if (string.IsNullOrEmpty(regionAddr.ParentRegion) || string.IsNullOrEmpty(regionAddr.ChildRegion))
            {
                this.ShowMsgBox("请选择所在区域！", MessageType.Error);
                return;
            }

            // An empty or unparsable hdnOID gives -1, which means a new address. The capacity
            // check applies only in that case, so edits are still allowed when the list is full.
            int id = ComUtls.ParseInt(hdnOID.Value, -1);
            if (id < 0)
            {
                // 验证收货人容量
                int cap = GlobalConfig.MyAddressCapacity;
                NWhere = tbUserAddress._.UserID == UserEnt.ID;
                int has = DbSession.Default.Count<tbUserAddress>(NWhere);
                // For example, with a capacity of 5 and five saved addresses, has is 5 and the new
                // address is refused.
                if (has >= cap)
                {
                    this.ShowMsgBox(string.Format("对不起，您的收货人地址容量已满（{0}条），请删除至少一条现有收货人地址才能添加新的收货人地址。", cap), MessageType.Error);
                    return;
                }
            }

            // Each three-part field that exists adds its trimmed text plus a hyphen. The regex
            // then clears a string made only of hyphens, or removes one trailing hyphen. For
            // "010", "12345678" and an empty extension, the parts give "010-12345678--", which
            // becomes "010-12345678-". All three empty gives "---", which becomes empty.
            string tel = string.Empty;
            var c = FindControl("txtTel1") as TextBox;
            if (c != null)// 固定图区号
                tel += c.Text.Trim() + "-";
            c = FindControl("txtTel2") as TextBox;
            if (c != null)// 固定图电话号码
                tel += c.Text.Trim() + "-";
            c = FindControl("txtTel3") as TextBox;
            if (c != null)// 分机号
                tel += c.Text.Trim() + "-";
            tel = Regex.Replace(tel, "^-+$|-$", string.Empty);
            // If a single txtTel field exists, its text replaces anything built from the three
            // parts.
            c = FindControl("txtTel") as TextBox;
            if (c != null)// 无三段式输入
                tel = c.Text.Trim();

            // 验证联系电话
            if (!string.IsNullOrEmpty(tel) //非空
                && !Regex.Match(tel, "--").Success //非”--“两连符号
                && !Regex.Match(tel, @"\d{1,4}-\d{6,8}-(\d{3,5})?").Success)
            {
                // Reached only when the phone is non-empty, contains no "--", and contains nothing
                // matching area-number-extension. Match searches anywhere in the text, so
                // "010-12345678-" passes and "12345678" is rejected. A value containing "--" skips
                // the pattern test entirely.
                this.ShowMsgBox("电话号码格式错误。");
                return;
            }

            tbUserAddress ent = new tbUserAddress();
            
            // An edit sets the existing ID on the entity and calls Attach before Save. A new
            // address instead gets the current time as InputTime.
            if (id > 0)
            {
                ent.ID = id;
                ent.Attach();
            }
            else
                ent.InputTime = DateTime.Now;

            //地址
            ent.Address = HttpUtility.HtmlEncode(txtAddrAddr.Text.Trim());
            // Name, address, province and city are HTML-encoded before storage, and the edit
            // handler decodes them back into the form. Mobile, phone, zip and e-mail are stored as
            // entered.
            ent.City = HttpUtility.HtmlEncode(regionAddr.ChildRegion);
            ent.ChnName = HttpUtility.HtmlEncode(txtAddrName.Text.Trim());
            ent.MPhone = txtAddrMobile.Text.Trim();
            ent.Province = HttpUtility.HtmlEncode(regionAddr.ParentRegion);
            ent.Phone = tel;
            ent.UserID = UserEnt.ID;

            c = FindControl("txtAddrZip") as TextBox;
            if (c != null)
                ent.ZipCode = c.Text.Trim();
            c = FindControl("txtAddrEmail") as TextBox;
            if (c != null)
                ent.Email = c.Text.Trim();
            // Every saved address gets OrderID 50. Because the list sorts by OrderID first, equal
            // values fall through to InputTime, newest first.
            ent.OrderID =50;
            int result = DbSession.Default.Save<tbUserAddress>(ent);

            string logi = string.Empty;
            if (id > 0)
                logi = "修改";
            else
                logi = "新增";
            logi += "收货地址";
            if (result > 0)
            {
                logi += "成功";
                BindObjects();
            }
            else
                logi += "失败";
            // The message page is shown for both outcomes. On success the list was already rebound
            // just above.
            this.ShowMsgPage("收货地址", "/user/MyAddress.aspx", string.Format("<li>{0}</li><li>{1}</li>", logi, "<a href='/user/MyAddress.aspx'>返回我的收货地址</a>"), (result > 0 ? MessageType.Succeed : MessageType.RuningError));
        }

        #endregion

        #region BindObject

        protected override int PermissionID
        {
            //需要拥有用户组权限，所以指定为-1
            get
            {
                return -1;
            }
        }

        #region BindObjects

        /// <summary>
        /// Loads up to 200 of the member's addresses, ordered by OrderID ascending and then
        /// InputTime newest first. With no rows the repeater is left unbound. Otherwise each row's
        /// tel column gets a paragraph for the HTML-encoded landline and one for the mobile. A row
        /// with only a mobile gets one paragraph, and a row with neither gets an empty string.
        /// </summary>
        private void BindObjects()
        {
            NWhere = tbUserAddress._.UserID == UserEnt.ID;
            NOrder = tbUserAddress._.OrderID.Asc && tbUserAddress._.InputTime.Desc;
            NField = new Field[] { tbUserAddress._.ID, tbUserAddress._.Address, tbUserAddress._.City, 
                tbUserAddress._.ChnName,tbUserAddress._.Email,tbUserAddress._.MPhone,tbUserAddress._.Province,
                tbUserAddress._.ZipCode,tbUserAddress._.Phone };
            DT = GetDataTableByFull<tbUserAddress>(200);

            if (DT.Rows.Count == 0)
            {
                DT.Dispose();
                return;
            }

            DT.Columns.Add(new DataColumn(TEL_COLUMN_TITLE, typeof(string)));

            foreach (DataRow dr in DT.Rows)
            {
                string phone = dr[tbUserAddress._.Phone.Name].ToString();
                string mphone = dr[tbUserAddress._.MPhone.Name].ToString();
                string tel = string.Empty;
                if (phone.Length > 0)
                    tel = string.Format("<p>电话：{0}</p>", HttpUtility.HtmlEncode(phone));
                if (mphone.Length > 0)
                    tel += string.Format("<p>手机：{0}</p>", mphone);
                dr[TEL_COLUMN_TITLE] = tel;
            }
            rpt.DataSource = DT;
            rpt.DataBind();
            DT.Dispose();
        }
        #endregion

        protected void lnkDel_Click(object sender, EventArgs e)
        {
            // 删除收货地址
            LinkButton lnk = sender as LinkButton;
            int id = ComUtls.ParseInt(lnk.CommandArgument, -1);
            // Both UserID and ID must match, so an ID belonging to another member deletes nothing.
            // An unparsable argument becomes -1 and matches no row.
            NWhere = tbUserAddress._.UserID == UserEnt.ID & tbUserAddress._.ID == id;
            int result = DbSession.Default.Delete<tbUserAddress>(NWhere);
            if (result > 0)
            {
                BindObjects();
                this.ShowMsgBox("删除收货人成功。", MessageType.Succeed);
            }
            else
                this.ShowMsgBox("删除收货人失败，请稍候重试。", MessageType.Error);
        }

        protected void lnkUpldate_Click(object sender, EventArgs e)
        {
            // 修改收货地址
            LinkButton lnk = sender as LinkButton;
            int id = ComUtls.ParseInt(lnk.CommandArgument, -1);
            // A missing address shows an error page and leaves the form as it was.
            tbUserAddress ent = DbSession.Default.Get<tbUserAddress>(id);

            if (ent == null)
            {
                this.ShowMsgPage("收货地址不存在。", MessageType.RuningError);
                return;
            }

            txtAddrAddr.Text = HttpUtility.HtmlDecode(ent.Address);
            var c = FindControl("txtAddrEmail") as TextBox;
            if (c != null)
                c.Text = ent.Email;
            txtAddrMobile.Text = ent.MPhone;
            txtAddrName.Text = HttpUtility.HtmlDecode(ent.ChnName);
            c = FindControl("txtAddrZip") as TextBox;
            if (c != null)
                c.Text = ent.ZipCode;

            regionAddr.ParentRegion = HttpUtility.HtmlDecode(ent.Province);
            regionAddr.ChildRegion = HttpUtility.HtmlDecode(ent.City);
            hdnOID.Value = ent.ID.ToString();

            // Splits the stored phone on hyphens. Three or more parts fill area code, number and
            // extension, so "010-12345678-" gives "010", "12345678" and an empty extension. Fewer
            // parts clear all three fields. A single txtTel field, if present, always receives the
            // whole stored text.
            string[] tels = ent.Phone.Split(new char[] { '-' });
            // 区号-固定号码-分机号
            if (tels.Length > 2)
            {
                c = FindControl("txtTel1") as TextBox;
                if (c != null)
                    c.Text = tels[0];
                c = FindControl("txtTel2") as TextBox;
                if (c != null)
                    c.Text = tels[1];
                c = FindControl("txtTel3") as TextBox;
                if (c != null)
                    c.Text = tels[2];
            }
            else
            {
                c = FindControl("txtTel1") as TextBox;
                if (c != null)
                    c.Text = "";
                c = FindControl("txtTel2") as TextBox;
                if (c != null)
                    c.Text = "";
                c = FindControl("txtTel3") as TextBox;
                if (c != null)
                    c.Text = "";
            }
            c = FindControl("txtTel") as TextBox;
            if (c != null)
                c.Text = ent.Phone;
            // Relabels the form for editing. Together with the hdnOID set above, this makes the
            // next submit an update.
            formTitle.InnerHtml = "修改收货人地址";
            btnSubmit.Text = "修改";
        }

        #endregion
    }
}
