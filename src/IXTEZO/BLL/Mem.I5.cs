using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    /// <summary>会员 (the members the comment pages use).</summary>
    public static partial class Mem
    {
        /// <summary>
        /// 奖励评论积分: adds the comment's Integral to the member's CumulativePoint once, marking
        /// the comment PointPosted.
        /// </summary>
        public static void AwardPostingProductCommentPoint(string userName, int commentId)
        {
            tbComment comment = DbSession.Default.Get<tbComment>(commentId);
            if (comment == null || comment.PointPosted || string.IsNullOrEmpty(userName))
            {
                return;
            }
            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == userName).ToFirst();
            if (user == null)
            {
                return;
            }
            DbSession.Default.Update<tbUser>(tbUser._.CumulativePoint, user.CumulativePoint + comment.Integral, tbUser._.ID == user.ID);
            DbSession.Default.Update<tbComment>(tbComment._.PointPosted, true, tbComment._.ID == commentId);
        }
    }
}
