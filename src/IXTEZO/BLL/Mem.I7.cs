using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>
        /// 评论积分: credits the member with the points (Integral) of his comment, once: adds them
        /// to tbUser.UserWealth, logs the change in tbUserWealthLog and marks the comment PointPosted.
        /// </summary>
        public static void AwardPostingProductCommentPoint(string userName, int commentId)
        {
            tbComment comment = DbSession.Default.From<tbComment>().Where(tbComment._.ID == commentId).ToFirst();
            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == userName).ToFirst();
            if (comment == null || comment.PointPosted || user == null || comment.UserName != userName) return;
            DbSession.Default.Update<tbUser>(tbUser._.UserWealth, user.UserWealth + comment.Integral, tbUser._.ID == user.ID);
            DbSession.Default.Update<tbComment>(tbComment._.PointPosted, true, tbComment._.ID == commentId);
            tbUserWealthLog log = new tbUserWealthLog
            {
                ColumnID = comment.ColumnID, Enable = true, InputTime = System.DateTime.Now, OrderID = 50,
                Remark = "发表评论获得积分", Username = userName, Point = comment.Integral,
                UserWealthForm = user.UserWealth, UserWealthTo = user.UserWealth + comment.Integral
            };
            DbSession.Default.Save(log);
        }
    }
}
