using System.Data;
using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Data;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OEnum.Common;

namespace IXTEZO.BLL
{
    /// <summary>站点 (the members the public site uses): looking up rows of category tables.</summary>
    public static partial class Site
    {
        /// <summary>The row with the ID, or null.</summary>
        public static DataRow GetColumnByID(DataTable table, int id)
        {
            DataRow[] rows = table.Select("ID = " + id);
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>The Title of the row with the ID, or an empty string.</summary>
        public static string GetColumnNameByID(DataTable table, int id)
        {
            return GetCellContentByID(table, id);
        }

        /// <summary>The Title of the row with the ID, or an empty string.</summary>
        public static string GetCellContentByID(DataTable table, int id)
        {
            DataRow row = GetColumnByID(table, id);
            return row == null ? string.Empty : row["Title"].ToString();
        }

        /// <summary>The row with the sid, or null.</summary>
        public static DataRow GetColumnBySID(DataTable table, string sid)
        {
            DataRow[] rows = table.Select("sid = '" + (sid ?? string.Empty).Replace("'", "''") + "'");
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>The top categories: those right under the root (ParentID 1).</summary>
        public static DataRow[] GetTopColumns(DataTable table)
        {
            return GetColumns(table, 1);
        }

        /// <summary>The categories right under the parent, in the table's order.</summary>
        public static DataRow[] GetColumns(DataTable table, int parentId)
        {
            return table.Select("ParentID = " + parentId);
        }

        /// <summary>男, 女 or 保密 for a UserSex of 1, 0 or anything else.</summary>
        public static string GetSexTitle(int sex)
        {
            return sex == 1 ? "男" : sex == 0 ? "女" : "保密";
        }

        /// <summary>Subscribes the address and mails the confirmation link.</summary>
        public static MailSubscriptionResult MailSubscription(string email, string username, int userId)
        {
            if (!ComUtls.CheckEmail(email))
            {
                return MailSubscriptionResult.Error;
            }
            tbUserEmail row = DbSession.Default.Get<tbUserEmail>(tbUserEmail._.UserEmail == email);
            MailSubscriptionResult result = MailSubscriptionResult.Success;
            if (row == null)
            {
                row = new tbUserEmail
                {
                    UserEmail = email, UserName = username ?? string.Empty, UserID = userId, InputTime = DateTime.Now, ActiveTime = DateTime.Now,
                    DisOrderTime = DateTime.Now, DomainName = string.Empty, ESN = string.Empty, EUN = string.Empty, DisOrderReason = string.Empty,
                    UserIP = HttpContext.Current == null ? string.Empty : HttpContext.Current.Request.UserHostAddress
                };
            }
            else if (row.ColumnID == 1 && !row.isClose)
            {
                return row.isActive ? MailSubscriptionResult.Extant : MailSubscriptionResult.NotConfirm;
            }
            else
            {
                result = MailSubscriptionResult.NotVerified;
                row.Attach();
            }
            row.ColumnID = 1;
            row.isActive = false;
            row.isClose = false;
            row.Enable = true;
            row.EKN = Guid.NewGuid().ToString("N");
            string link = string.Format("{0}/Private/Private_BookEmailConfirm.aspx?email={1}&key={2}", GlobalConfig.SiteDomain, HttpUtility.UrlEncode(email), row.EKN);
            string body = string.Format("您好！请点击以下链接确认订阅{0}的电子杂志：<br /><a href=\"{1}\">{1}</a>", GlobalConfig.SiteName, link);
            if (!ComUtls.SendMail(email, GlobalConfig.MailNotify.MailSubscriptionSubject, body, true, 3))
            {
                return MailSubscriptionResult.Error;
            }
            DbSession.Default.Save(row);
            return result;
        }

        /// <summary>Confirms the subscription whose key the link carries.</summary>
        public static ConfirmMailSubscriptionResult ConfirmMailSubscription(string email, string key)
        {
            tbUserEmail row = DbSession.Default.Get<tbUserEmail>(tbUserEmail._.UserEmail == email);
            if (row == null)
            {
                return ConfirmMailSubscriptionResult.NotExtant;
            }
            if (row.ColumnID != 1 || row.isClose)
            {
                return ConfirmMailSubscriptionResult.NotVerified;
            }
            if (!key.Equals(row.EKN))
            {
                return ConfirmMailSubscriptionResult.InvalidData;
            }
            if (row.isActive)
            {
                return ConfirmMailSubscriptionResult.AlreadyConfirm;
            }
            int n = DbSession.Default.Update<tbUserEmail>(new Field[] { tbUserEmail._.isActive, tbUserEmail._.ActiveTime },
                new object[] { true, DateTime.Now }, tbUserEmail._.ID == row.ID);
            return n > 0 ? ConfirmMailSubscriptionResult.Success : ConfirmMailSubscriptionResult.Error;
        }

        /// <summary>Mails the link that ends the subscription, with the reason given.</summary>
        public static CancelMailSubscriptionResult CancelMailSubscription(string email, string reason)
        {
            tbUserEmail row = DbSession.Default.Get<tbUserEmail>(tbUserEmail._.UserEmail == email);
            if (row == null || row.ColumnID != 1 || row.isClose)
            {
                return CancelMailSubscriptionResult.NotExtant;
            }
            if (!row.isActive)
            {
                return CancelMailSubscriptionResult.NotVerified;
            }
            string link = string.Format("{0}/Private/UnBookEmailConfirm.aspx?email={1}&key={2}&reason={3}", GlobalConfig.SiteDomain,
                HttpUtility.UrlEncode(email), CancelKey(row), HttpUtility.UrlEncode(HttpUtility.UrlEncode(reason ?? string.Empty)));
            string body = string.Format("您好！请点击以下链接确认退订{0}的电子杂志：<br /><a href=\"{1}\">{1}</a>", GlobalConfig.SiteName, link);
            return ComUtls.SendMail(email, GlobalConfig.MailNotify.CancelMailSubscriptionSubject, body, true, 3)
                ? CancelMailSubscriptionResult.Success : CancelMailSubscriptionResult.Error;
        }

        /// <summary>Ends the subscription whose key the link carries (close: mark it ended), keeping the reason.</summary>
        public static ConfirmCancelMailSubscriptionResult ConfirmCancelMailSubscription(string email, string reason, string key, bool close)
        {
            tbUserEmail row = DbSession.Default.Get<tbUserEmail>(tbUserEmail._.UserEmail == email);
            if (row == null || row.ColumnID != 1)
            {
                return ConfirmCancelMailSubscriptionResult.未被订阅;
            }
            if (!key.Equals(CancelKey(row)))
            {
                return ConfirmCancelMailSubscriptionResult.验证串不正确;
            }
            if (row.isClose)
            {
                return ConfirmCancelMailSubscriptionResult.已被退订;
            }
            int n = DbSession.Default.Update<tbUserEmail>(new Field[] { tbUserEmail._.isClose, tbUserEmail._.DisOrderReason, tbUserEmail._.DisOrderTime },
                new object[] { close, reason ?? string.Empty, DateTime.Now }, tbUserEmail._.ID == row.ID);
            return n > 0 ? ConfirmCancelMailSubscriptionResult.成功 : ConfirmCancelMailSubscriptionResult.未知;
        }

        private static string CancelKey(tbUserEmail row)
        {
            return OSecurity.GetNormalKey("cancel" + row.ID + row.EKN);
        }

        /// <summary>The name (column nameColumn) of the row with the ID in a category table; empty when none has it.</summary>
        public static string GetColumnNameByID(DataTable dt, int id, string nameColumn)
        {
            DataRow[] found = dt.Select("[ID]=" + id);
            return found.Length == 0 ? string.Empty : found[0][nameColumn].ToString();
        }

        /// <summary>A document number: the prefix and the time to the millisecond.</summary>
        public static string GetDocID(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
}
