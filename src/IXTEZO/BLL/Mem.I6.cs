using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>
        /// 评论积分: gives the member the points of the comment (its Integral) once: adds them to the
        /// member's points (UserWealth, CumulativePoint), logs the change and marks the comment PointPosted.
        /// </summary>
        public static void AwardPostingProductCommentPoint(string userName, int commentId)
        {
            tbComment comment = DbSession.Default.Get<tbComment>(commentId);
            if (comment == null || comment.PointPosted || comment.UserName != userName)
            {
                return;
            }
            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == userName).ToFirst();
            if (user != null && comment.Integral != 0)
            {
                tbUserWealthLog log = new tbUserWealthLog();
                log.Username = userName;
                log.Point = comment.Integral;
                log.UserWealthForm = user.UserWealth;
                log.UserWealthTo = user.UserWealth + comment.Integral;
                log.Remark = "评论积分";
                user.UserWealth += comment.Integral;
                user.CumulativePoint += comment.Integral;
                user.Attach();
                DbSession.Default.Save(user);
                DbSession.Default.Save(log);
            }
            DbSession.Default.Update<tbComment>(tbComment._.PointPosted, true, tbComment._.ID == commentId);
        }
    }
}
