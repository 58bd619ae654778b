/*
 * Runs the shipping-address step of the mobile checkout. On first load the form is filled either
 * from the cart cookie's ship-to data or, if that has no address, from the member's saved
 * addresses or profile. On submit the entered address can be saved to the member's address book,
 * and it is always copied into the cart cookie. Settings and the available payment methods then
 * decide whether the buyer goes to Paymethod.aspx or OrderConfirm.aspx. When the CartNoLogin
 * setting is 2, a visitor who is not logged in may be registered and logged in automatically from
 * the mobile number they typed.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OCookie;
using IXTEZO.OEnum;
using IXTEZO.OSession;
using IXTEZO.Utls;
using NVEngine.Tools;



namespace IXTEZO.Web.Mobile.Paycenter
{
    public partial class Address : IXTEZO.Web.Mobile.Paycente.MobileUserPage
    {
        protected decimal CardValue;
        /// <summary>
        /// Chooses the address to show: first the member's address with Flag set, then their saved
        /// address with the lowest ID, and last the profile fields of the session user. The chosen
        /// address is copied into the form controls.
        /// </summary>
        protected virtual void FillAddress()
        {
            NWhere = tbUserAddress._.UserID == IXTEZO.OSession.Mem.ID & tbUserAddress._.Flag == true;
            tbUserAddress addressObj = Get<tbUserAddress>(NWhere);
            if (addressObj == null)
            {
                // No flagged address, so fall back to the oldest saved one. GetDataTableByFull is
                // not passed a filter, so NWhere, NField and NOrder have to be set before the
                // call, and the argument 1 limits the result to a single row.
                NWhere = tbUserAddress._.UserID == IXTEZO.OSession.Mem.ID;
                NField = new Field[] { tbUserAddress._.All };
                NOrder = tbUserAddress._.ID.Asc;
                DT = GetDataTableByFull<tbUserAddress>(1);
                if (DT.Rows.Count == 0)
                {
                    // The member has no saved addresses, so the fields are seeded from their
                    // account profile instead.
                    addressObj = new tbUserAddress();
                    tbUser mem = IXTEZO.OSession.Mem.User;
                    addressObj.MPhone = mem.MPhone;
                    addressObj.Phone = mem.Phone;
                    addressObj.Province = mem.Province;
                    addressObj.ZipCode = mem.ZipCode;
                    addressObj.Address = mem.Address;
                    addressObj.ChnName = mem.ChnName;
                    addressObj.City = mem.City;
                    addressObj.Email = mem.UserEmail;
                }
                else
                {
                    addressObj = new tbUserAddress();
                    DataRow dr = DT.Rows[0];
                    addressObj.MPhone = dr[tbUserAddress._.MPhone.Name].ToString();
                    addressObj.Phone = dr[tbUserAddress._.Phone.Name].ToString();
                    addressObj.Province = dr[tbUserAddress._.Province.Name].ToString();
                    addressObj.ZipCode = dr[tbUserAddress._.ZipCode.Name].ToString();
                    addressObj.Address = dr[tbUserAddress._.Address.Name].ToString();
                    addressObj.ChnName = dr[tbUserAddress._.ChnName.Name].ToString();
                    addressObj.City = dr[tbUserAddress._.City.Name].ToString();
                    addressObj.Email = dr[tbUserAddress._.Email.Name].ToString();
                }
            }

            // Address, name, province and city are stored HTML-encoded by btnNext_Click, so they
            // are decoded here before display. For example, "A&amp;B" is shown as "A&B". Phone,
            // mobile, zip code and email are stored as typed.
            txtAddrAddr.Text = HttpUtility.HtmlDecode(addressObj.Address);
            TextBox txtEmail = FindControl("txtEmail") as TextBox; if (txtEmail != null) { txtEmail.Text = addressObj.Email; }
            txtAddrMobile.Text = addressObj.MPhone;
            txtAddrName.Text = HttpUtility.HtmlDecode(addressObj.ChnName);
            // Removes leading and trailing hyphens from the phone number, so "-010-1234-" is shown
            // as "010-1234".
            TextBox txtAddrTel = FindControl("txtAddrTel") as TextBox; if (txtAddrTel != null) { txtAddrTel.Text = addressObj.Phone.Trim('-'); }
            TextBox txtAddrZip = FindControl("txtAddrZip") as TextBox; if (txtAddrZip != null) { txtAddrZip.Text = addressObj.ZipCode; }
            regionAddr.ParentRegion = HttpUtility.HtmlDecode(addressObj.Province);
            regionAddr.ChildRegion = HttpUtility.HtmlDecode(addressObj.City);

        }

        /// <summary>
        /// Builds an address from the form, optionally saves it to the address book, copies it into
        /// the cart cookie, and then chooses the next checkout step and page.
        /// </summary>
        protected virtual void btnNext_Click(object sender, EventArgs e)
        {
            BLL.Mem.CheckPassport(); //智能登录
            tbUserAddress addressObj = new tbUserAddress();
            addressObj.InputTime = DateTime.Now;
            // Free-text fields and region names are HTML-encoded before they are stored or placed
            // in the cookie. FillAddress reverses this with HtmlDecode.
            addressObj.Address = HttpUtility.HtmlEncode(txtAddrAddr.Text.Trim());
            addressObj.City = HttpUtility.HtmlEncode(regionAddr.ChildRegion);
            addressObj.ChnName = HttpUtility.HtmlEncode(txtAddrName.Text.Trim());
            addressObj.MPhone = txtAddrMobile.Text.Trim();
            addressObj.Province = HttpUtility.HtmlEncode(regionAddr.ParentRegion);
            TextBox txtAddrTel = FindControl("txtAddrTel") as TextBox; if (txtAddrTel != null) { addressObj.Phone = txtAddrTel.Text.Trim(); }
            addressObj.UserID = IXTEZO.OSession.Mem.ID;
            TextBox txtAddrZip = FindControl("txtAddrZip") as TextBox; if (txtAddrZip != null) { addressObj.ZipCode = txtAddrZip.Text.Trim(); }
            TextBox txtEmail = FindControl("txtEmail") as TextBox; if (txtEmail != null) { addressObj.Email = txtEmail.Text.Trim(); }
            addressObj.OrderID = 50;

            //存储新地址
            if (chkAddNewAddr.Checked)
            {
                int capacity = GlobalConfig.MyAddressCapacity;
                NWhere = tbUserAddress._.UserID == IXTEZO.OSession.Mem.ID;
                int myAddressCount = DbSession.Default.Count<tbUserAddress>(NWhere);
                // The address book has a limit. With a capacity of 10 and 10 saved rows, the buyer
                // sees a message and the method returns before anything is saved or written to the
                // cart.
                if (myAddressCount >= capacity)
                {
                    ShowMsgBox(string.Format("对不起，您的收货人地址容量已满（{0}条），请删除至少一条现有收货人地址才能添加新的收货人地址。", capacity), IXTEZO.OEnum.Common.MessageType.INFO);
                    return;
                }
                int result = DbSession.Default.Save<tbUserAddress>(addressObj);
                // If the save fails, the checkbox is cleared so that the next submit continues
                // checkout without trying to save again.
                if (result < 1)
                {
                    ShowMsgBox("对不起，新收货地址保存不成功，建议您取消保存，下次重新保存。", IXTEZO.OEnum.Common.MessageType.INFO);
                    chkAddNewAddr.Checked = false;
                    return;
                }
            }

            // The ship-to data is written to the cart cookie whether or not the address was saved.
            // Page_Load reads these values back when the buyer returns to this page.
            IXTEZO.OCookie.Cart.ShipTo.Address = addressObj.Address;
            IXTEZO.OCookie.Cart.ShipTo.City = addressObj.City;
            IXTEZO.OCookie.Cart.ShipTo.Consignee = addressObj.ChnName;
            IXTEZO.OCookie.Cart.ShipTo.Email = addressObj.Email;
            IXTEZO.OCookie.Cart.ShipTo.Mobile = addressObj.MPhone;
            IXTEZO.OCookie.Cart.ShipTo.Province = addressObj.Province;
            IXTEZO.OCookie.Cart.ShipTo.Tel = addressObj.Phone;
            IXTEZO.OCookie.Cart.ShipTo.ZipCode = addressObj.ZipCode;
            IXTEZO.OCookie.Cart.ShipTo.OrderRef = txtRef.Text.Trim();

            //是否跳过付款处理页面
            string toPaymethodObj = NewTools.GetAppWebConfig("ToPaymethod");
            // When the ToPaymethod setting is empty, the presence of a weixinpay or jdpay method
            // switches the flow to the payment-method page.
            if (string.IsNullOrEmpty(toPaymethodObj))
            {
                if (Cart.GetPayMethod("[Flag]='weixinpay'") != null || Cart.GetPayMethod("[Flag]='jdpay'") != null)
                {
                    toPaymethodObj = "true";
                }
            }

            // Unless the flow is set to go to the payment-method page, checkout tries to preselect
            // the alipay method and the default delivery method, so the payment step can be
            // skipped.
            if (!toPaymethodObj.Equals("true"))
            {
                tbPayMethod payObj = Cart.GetPayMethod("[Flag]='alipay'");
                tbDeliveryMethod dlvObj = Cart.GetDeliveryMethod("");
                if (payObj != null && dlvObj != null)
                {
                    IXTEZO.OCookie.Cart.DeliveryMethodIcon = dlvObj.PhotoPath;
                    IXTEZO.OCookie.Cart.DeliveryMethodTitle = dlvObj.Title;
                    IXTEZO.OCookie.Cart.DeliveryFee = dlvObj.Price;
                    IXTEZO.OCookie.Cart.DeliveryMethodID = dlvObj.ID;

                    IXTEZO.OCookie.Cart.PaymentMethodIcon = payObj.PhotoPath;
                    IXTEZO.OCookie.Cart.PaymentMethodTitle = payObj.Title;
                    IXTEZO.OCookie.Cart.PaymentMethodID = payObj.ID;

                    // Success(false) redirects to OrderConfirm.aspx. Response.Redirect with one
                    // argument ends the response, so the SHIPINFO lines below run only when alipay
                    // or a delivery method is missing.
                    IXTEZO.OCookie.Cart.CurrentStep = CartStep.ORDER_CONFIRM;
                    Success(toPaymethodObj.Equals("true"));
                }
            }

            // Fallback step: the cart is marked as being at shipping info, and the redirect target
            // depends on the ToPaymethod flag.
            IXTEZO.OCookie.Cart.CurrentStep = CartStep.SHIPINFO;
            Success(toPaymethodObj.Equals("true"));

        }

        // 自动注册
        protected virtual void Register(String mobile)
        {
            // Creates a new account for a visitor who is not logged in. The user name and mobile
            // number are both the typed mobile number, group ID is 3, and most other fields are
            // empty, zero or -1.
            IXTEZO.Entities.tbUser member = new IXTEZO.Entities.tbUser();
            member.Active = true;
            member.ActiveDate = DateTime.Now;
            member.Address = "";
            member.Answer = "";
            member.ChnName = "";
            member.City = regionAddr.ChildRegion;
            member.CompName = "";
            member.CumulativePoint = 0;
            member.CUserName = "";
            member.CustomeFields = "";
            member.DomainName = "";
            member.EduID = -1;
            member.EKN = "";
            member.Enable = true;
            member.ESN = "";
            member.EUN = "";
            member.Fax = "";
            member.Hobby = "";
            member.HomeName = "";
            member.IMMsn = "";
            member.IMQQ = "";
            member.IndustryID = -1;
            member.InputTime = DateTime.Now;
            member.JobID = -1;
            member.LastIP = this.IP;
            member.LastLogin = DateTime.Now;
            member.Lock = false;
            member.MPhone = mobile;
            member.OrderID = 50;
            member.Phone = "";
            member.PointLoginIncreasingTime = DateTime.Now;
            member.Province = regionAddr.ParentRegion;
            member.Question = "";
            member.shortDesc = "自动注册";
            member.UserBirthday = "";
            member.UserCP = 0;
            member.UserEmail = "";
            member.UserEP = 0;
            member.UserFace = "";
            member.UserGroup = "";
            member.UserGroupID = 3;
            member.UserLogins = 0;
            member.UserMsg = "";
            member.UserName = mobile;
            // A random six-digit numeric pin becomes the password. Only its MD5 hash is stored on
            // the entity, while the plain pin is passed to Login for registration, sign-in and the
            // notification mail.
            String pin = StringUtls.Random(6, IXTEZO.Utls.StringUtls.RandomStringMode.NUMBER);
            member.UserPassword = StringUtls.MD5(pin);


            member.UserPower = 0;
            member.UserSex = -1;
            member.UserWealth = 0;
            member.ZipCode = "";
            // Values found in the form overwrite the empty defaults for address, name, zip code
            // and phone. Province and city come from the region picker above.
            TextBox txtAddrAddr = FindControl("txtAddrAddr") as TextBox; if (txtAddrAddr != null) { member.Address = txtAddrAddr.Text.Trim(); }
            TextBox txtAddrName = FindControl("txtAddrName") as TextBox; if (txtAddrName != null) { member.ChnName = txtAddrName.Text.Trim(); }
            TextBox txtAddrName1 = FindControl("txtAddrName") as TextBox; if (txtAddrName1 != null) { member.ChnName = txtAddrName1.Text.Trim(); }
            TextBox txtAddrName2 = FindControl("txtAddrName") as TextBox; if (txtAddrName2 != null) { member.ChnName = txtAddrName2.Text.Trim(); }
            TextBox txtAddrZip = FindControl("txtAddrZip") as TextBox; if (txtAddrZip != null) { member.ZipCode = txtAddrZip.Text.Trim(); }
            TextBox txtAddrTel = FindControl("txtAddrTel") as TextBox; if (txtAddrTel != null) { member.Phone = txtAddrTel.Text.Trim(); }

            this.Login(member, pin, txtAddrTel);
        }
        // 自动登录
        protected virtual void Login(tbUser user, String pin, TextBox box)
        {
            // Registers the built user with the pin, and depending on the result logs them in and
            // mails the account details. The email address is read from the txtEmail box.
            string email = "";
            box = FindControl("txtEmail") as TextBox; if (box != null) { email = box.Text.Trim(); }

            RegisterResult result = IXTEZO.BLL.Mem.Register(user, pin, "", null);
            if (result != RegisterResult.REGISTERED)
            {
                // Keeps the generated pin in session under "automaticregister" before signing the
                // new user in with the same pin and the request IP.
                Session["automaticregister"] = pin;
                IXTEZO.BLL.Mem.Login(user.UserName, pin, DateTime.Now, IP);
                #region 发送邮件通知
                // The registration mail is sent only when the typed email passes CheckBatchEmail.
                // The body is built from the user name and pin, and the subject comes from the
                // mail notification settings.
                if (ComUtls.CheckBatchEmail(email))//如果有邮箱
                {
                    IXTEZO.BLL.Mem.GetCurSiteDomain();
                    string registerMailBody = IXTEZO.BLL.Mem.GetRegisterNotifyBody(user.UserName, pin, user.Question, "", user.UserEmail, user.ID, user.CUserName, null);
                    bool result_t = ComUtls.SendMail(email, IXTEZO.OConfig.GlobalConfig.MailNotify.RegisterNotifySubject,
                        registerMailBody, true, 5);
                }
            }
            #endregion
        }
        protected virtual void Success(bool toPaymethod)
        {
            // The CartNoLogin setting defaults to 0 when it is missing or not a number. Only the
            // value 2 enables automatic registration.
            int cartNoLogin = ComUtls.ParseInt(NewTools.GetAppWebConfig("CartNoLogin"), 0);//配置文件cartnologin
            //自动为用户注册并插入登录状态
            if (cartNoLogin == 2)
            {
                if (!IXTEZO.BLL.Mem.CheckPassport())
                {
                    TextBox txtAddrMobile = FindControl("txtAddrMobile") as TextBox;
                    if (txtAddrMobile != null)
                    {
                        String username = txtAddrMobile.Text.Trim();
                        // The mobile box must contain only digits and hyphens. "138-0000-0000"
                        // passes; an empty box or "abc" does not, and then no account is created.
                        Regex r = new Regex(@"^(\d|-)+$");
                        if (r.Match(username).Success)
                        {
                            // An existing account whose user name or mobile number equals the
                            // input blocks registration, so the same number is never registered
                            // twice here.
                            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == username | tbUser._.MPhone == username).ToFirst();
                            if (user == null)
                            {
                                Register(username);
                            }
                        }
                    }
                }
            }
            // Every path through Success ends in a redirect: Paymethod.aspx when the flag is true,
            // otherwise OrderConfirm.aspx.
            if (toPaymethod)
            {
                Response.Redirect("Paymethod.aspx");
            }
            else
            {
                Response.Redirect("OrderConfirm.aspx");
            }
        }

        protected virtual void btnPre_Click(object sender, EventArgs e)
        {
            // Moves the cart back to the cart-info step, then ends the response with the redirect
            // to the cart page.
            IXTEZO.OCookie.Cart.CurrentStep = CartStep.CARTINFO;
            Response.Redirect("cart.aspx", true);
        }

        protected virtual void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            // Runs only on the first request, before the form is filled, and is passed true.
            BLL.Order.RedirectToCurrentStep(true);

            // Only logged-in members see the address tools and the option to save a new address.
            // For others, chkAddNewAddr stays at its markup visibility.
            bool isLogin = BLL.Mem.CheckPassport();
            if (isLogin)
            {
                this.pAddrTools.Visible = true;
                this.chkAddNewAddr.Visible = true;
            }
            #region 判断是否有已添地址、将其显示

            // A non-empty cookie address means the buyer has already passed this step, for example
            // coming back from order confirmation, so the form is refilled from the cookie instead
            // of from the database.
            if (IXTEZO.OCookie.Cart.ShipTo.Address.Length > 0)//order confirm 传过来的地址
            {
                regionAddr.ParentRegion = IXTEZO.OCookie.Cart.ShipTo.Province;
                regionAddr.ChildRegion = IXTEZO.OCookie.Cart.ShipTo.City;
                txtAddrAddr.Text = IXTEZO.OCookie.Cart.ShipTo.Address;
                txtAddrMobile.Text = IXTEZO.OCookie.Cart.ShipTo.Mobile;
                txtAddrName.Text = IXTEZO.OCookie.Cart.ShipTo.Consignee;
                TextBox txtAddrTel = FindControl("txtAddrTel") as TextBox; if (txtAddrTel != null) { txtAddrTel.Text = IXTEZO.OCookie.Cart.ShipTo.Tel; }
                TextBox txtAddrZip = FindControl("txtAddrZip") as TextBox; if (txtAddrZip != null) { txtAddrZip.Text = IXTEZO.OCookie.Cart.ShipTo.ZipCode; }
                TextBox txtEmail = FindControl("txtEmail") as TextBox; if (txtEmail != null) { txtEmail.Text = IXTEZO.OCookie.Cart.ShipTo.Email; }
                txtRef.Text = IXTEZO.OCookie.Cart.ShipTo.OrderRef;
            }
            else
                FillAddress();
            #endregion
        }


    }
}
