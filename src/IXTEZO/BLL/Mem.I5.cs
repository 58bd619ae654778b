using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    /// <summary>会员 (the members the comment pages use).</summary>
    public static partial class Mem
    {
        /// <summary>
        /// 评论积分: credits the member who wrote the comment with its points (Integral), once:
        /// adds them to tbUser.UserWealth and CumulativePoint, logs the change in tbUserWealthLog
        /// and marks the comment PointPosted.
        /// </summary>
        public static void AwardPostingProductCommentPoint(string userName, int commentId)
        {
            tbComment comment = DbSession.Default.Get<tbComment>(commentId);
            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == userName).ToFirst();
            if (comment == null || comment.PointPosted || user == null || comment.UserName != userName) return;
            DbSession.Default.Update<tbUser>(new Field[] { tbUser._.UserWealth, tbUser._.CumulativePoint },
                new object[] { user.UserWealth + comment.Integral, user.CumulativePoint + comment.Integral }, tbUser._.ID == user.ID);
            DbSession.Default.Update<tbComment>(tbComment._.PointPosted, true, tbComment._.ID == commentId);
            DbSession.Default.Save(new tbUserWealthLog
            {
                ColumnID = comment.ColumnID, Enable = true, InputTime = System.DateTime.Now, OrderID = 50,
                Remark = "发表评论获得积分", Username = userName, Point = comment.Integral,
                UserWealthForm = user.UserWealth, UserWealthTo = user.UserWealth + comment.Integral
            });
        }
    }
}
