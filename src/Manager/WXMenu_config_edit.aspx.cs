/*
 * Edits one WeChat custom-menu item for the signed-in account. The menu list is read with
 * WeiXinTools.Deserialize and written back with SerObject or UpdateMune, and every lookup is
 * limited to the session UID. On first load the form is filled from the stored item, and the
 * repeater and the keyword drop-down are bound. On submit, the stored item is checked, a new one
 * is built from the form, and level rules are applied. An account may have at most three top-level
 * items and at most five children under each parent. A parent that has or gains children has its
 * Key and URL cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Web.UI;
using NVEngine.Tools;
using IXTEZO.Entities;
using IXTEZO.WeiXin.Entityies;
using BlueCrystal.Data;


namespace IXTEZO.Web.Manager
{
    public partial class WXMenu_config_edit : AdminPageSet
    {
        /// <summary>
        /// Backing value for SID when no "oid" query value is present.
        /// </summary>
        private string _SID = "";
        protected string _ParentID = "";
        /// <summary>
        /// Item being edited. ReadObject loads it and FillObject replaces it with one built from
        /// the form.
        /// </summary>
        protected WXMenu OBJ = null;
        private int uid;
        #region Properties
        protected override string ItemName
        {
            get { return "微信自定义菜单设置"; }
        }

        protected override string TableName
        {
            get { return ""; }
        }

        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        #endregion
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// Id of the item being edited. The "oid" query value wins over the assigned value, and an
        /// empty result means a new item.
        /// </summary>
        public string SID
        {
            get
            {
                //QueryString
                if (QS("oid").Length > 0)
                {
                    return QS("oid");
                }
                else
                {
                    return _SID;
                }          
            }
            set { _SID = value; }
        }

        /// <summary>
        /// The "cid" query value parsed as an integer, or -1 when it does not parse. Without "cid"
        /// it returns the assigned value.
        /// </summary>
        public int UID
        {
            get
            {
                //QueryString
                if (QS("cid").Length > 0)
                {
                    return ComUtls.ParseInt(QS("cid"), -1);
                }
                else
                {
                    return uid;
                }

            }
            set { uid = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string sid = SID;
                InputTime = DateTime.Now;
                FillRanking();

                // SetupObject must run before BindColumns, which reads OBJ.Key to preselect the
                // keyword.
                SetupObject();
                BindColumns();
            }
        }
        /// <summary>
        /// Returns early for a new item, leaving OBJ null. Otherwise it loads the item and copies
        /// its fields to the controls. Enable 1 ticks the box and any other value clears it. The
        /// type is lower-cased so it matches the drop-down values.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (this.SID.Length < 1)
            {
                return;
            }
            ReadObject();
            txtTitle.Text = OBJ.Title;
            this._ParentID = OBJ.PID.ToString();
            txtURL.Text = OBJ.URL;
           txtKey.Text= OBJ.Key;
            Ranking = OBJ.Order;
           if (ddlclick.Items.FindByValue(OBJ.Key) != null)
            {
                ddlclick.Items.FindByValue(OBJ.Key).Selected = true;
            }
           if (OBJ.Enable == 1)
           {
               this.chkEnable.Checked = true;
           }
           else{
               this.chkEnable.Checked = false;
           }
            if (ddltype.Items.FindByValue(OBJ.Type.ToLower()) != null)
            {
                ddltype.Items.FindByValue(OBJ.Type.ToLower()).Selected = true;
            }
        }
        /// <summary>
        /// Builds OBJ from the posted form. The parent comes from the posted "ddlColumns" value, or
        /// "0" for top level. A "click" item keeps only Key and any other type keeps only URL, and
        /// an empty required value sends the user to the error page.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new WXMenu();
            OBJ.Order = Ranking;
            OBJ.PID = string.IsNullOrEmpty(Request["ddlColumns"]) ? "0" : Request["ddlColumns"];
            OBJ.Type = ddltype.SelectedValue.ToLower();
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.Key = OBJ.URL = "";
            if (OBJ.Type == "click")
            {
                OBJ.Key = txtKey.Text.Trim();
                if(string.IsNullOrEmpty(OBJ.Key))
                {
                    RedirectErrorPage("关联KEY值不能为空！");
                    return;
                }
            } else
            {
                OBJ.URL = txtURL.Text.Trim();
                if (string.IsNullOrEmpty(OBJ.URL))
                {
                    RedirectErrorPage("链接地址[View]不能为空！");
                    return;
                }
            }
            OBJ.Enable = chkEnable.Checked ? 1 : 0;
            OBJ.UID = WeiXin.WeiXinTools.GetUserSessionid();

            // An edit keeps the existing id and copies Count from the stored item. A new item or a
            // copy gets a fresh id.
            if (SID.Length > 0 && OAction != "copy")
            {
                OBJ.ID = this.SID;
                OBJ.Count = WeiXin.WeiXinTools.Deserialize().Find(p => p.ID == this.SID).Count;
            }
            else
            {
                // Concatenates a number from 0 to 998, the two-digit year and a number from 0 to
                // 9998. For example, 57, the year and 4321 join into one string. Each Random is
                // seeded from a new Guid hash, so two made in the same tick still differ.
                OBJ.ID = new Random(Guid.NewGuid().GetHashCode()).Next(999) + DateTime.Now.ToString("yy") + new Random(Guid.NewGuid().GetHashCode()).Next(9999);
            }
        }

        /// <summary>
        /// If no item with this SID belongs to the session account, the user is sent to the error
        /// page.
        /// </summary>
        protected virtual void ReadObject()
        {
            List<WXMenu> datalist =WeiXin.WeiXinTools.Deserialize();
            // The lookup is by ID and is limited to the current account's UID.
            int uid = WeiXin.WeiXinTools.GetUserSessionid();
            this.OBJ = datalist.Find(p => p.ID == this.SID && p.UID == uid) as WXMenu;
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// Binds the repeater to the account's top-level items, which are the parent choices. It
        /// fills the click-key drop-down with the account's enabled keywords. With no enabled
        /// keywords it goes to the error page.
        /// </summary>
        protected virtual void BindColumns()
        {
            int uid = WeiXin.WeiXinTools.GetUserSessionid();
            List<WXMenu> list = WeiXin.WeiXinTools.Deserialize();
            list = list.FindAll(p => p.PID == "0" && p.UID==uid);
            rpt.DataSource = list;
            rpt.DataBind();
            this.DT = DbSession.Default.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.Enable == 1 && tbWeiXinKeyWord._.UID == uid).ToDataTable();
            if (DT.Rows.Count > 0)
            {
                IXTEZO.Utls.UserControls.ListBox.DataBind(this.ddlclick, DT.DefaultView, "title", "id");
                // For a new item OBJ is null, and the exception from OBJ.Key is swallowed here, so
                // nothing is preselected.
                try
                {
                    ListItem li = ddlclick.Items.FindByValue(OBJ.Key);
                    if (li != null)
                    {
                        li.Selected = true;
                    }
                }
                catch
                {

                }
            }
            else
            {
                RedirectErrorPage("出错信息如下：<br/>1\\没有相关的微信帐户信息<br/>");
            }
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Passes SaveObject as the save action along with the trimmed title.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }

        /// <summary>
        /// For an edit, ReadObject first confirms the item exists for this account, and FillObject
        /// then replaces OBJ with the form values. A new or copied item skips that check.
        /// </summary>
        protected virtual void SaveObject()
        {
            int uid = WeiXin.WeiXinTools.GetUserSessionid();
            if (SID.Length > 0 && OAction != "copy")
            {
                ReadObject();
                if (OBJ == null)
                {
                    return;
                }
            }
            FillObject();
            List<WXMenu> wxlist = WeiXin.WeiXinTools.Deserialize();
            if (OBJ.PID == "0")//一级菜单
            {
                var current = wxlist.FindAll(p => p.PID == "0" && p.UID == uid);
                // A top-level item that already has children keeps neither Key nor URL before it
                // is updated.
                if (SID.Length > 0 && OAction != "copy")
                {
                    var current2 = wxlist.FindAll(p => p.PID == OBJ.ID && p.UID == uid);
                    if (current2 != null && current2.Count > 0)
                    {
                        OBJ.Key = OBJ.URL = "";
                    }
                    WeiXin.WeiXinTools.UpdateMune(OBJ);
                }
                else
                {
                    // Adding a fourth top-level item for the account is refused with an alert.
                    if (current != null && current.Count >= 3)
                    {
                        Alert("一级分类只能有3个");
                        return;
                    }
                    wxlist.Add(OBJ);
                    WeiXin.WeiXinTools.SerObject(wxlist);
                }
            }
            else
            {
                if (SID.Length > 0 && OAction != "copy")
                {
                  WeiXin.WeiXinTools.UpdateMune(OBJ);
                }
                else
                {
                   // Adding a child clears its parent's Key and URL. The list is then reloaded so
                   // that the SerObject call below writes the list that includes this parent
                   // change.
                   WXMenu m = wxlist.Find(p => p.ID == Request["ddlColumns"] && p.UID == uid) as WXMenu;
                    if (m != null) {
                        m.Key = m.URL = "";
                        WeiXin.WeiXinTools.UpdateMune(m);
                        wxlist = WeiXin.WeiXinTools.Deserialize();
                    }
                    var current = wxlist.FindAll(p => p.PID == OBJ.PID && p.UID == uid);
                    // A parent that already has five children accepts no more.
                    if (current != null && current.Count >= 5)
                    {
                        Alert("二级分类只能有5个");
                        return;
                    }
                    wxlist.Add(OBJ);
                    WeiXin.WeiXinTools.SerObject(wxlist);
                }
            }
           
                // Reached only when no limit alert returned early.
                SaveObjectNotify(1, txtTitle.Text.Trim());
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // Writes a script that shows a deletion alert and calls listView on the parent window.
            Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
        }
    }
}
