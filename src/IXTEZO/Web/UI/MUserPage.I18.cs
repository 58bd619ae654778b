namespace IXTEZO.Web.UI
{
    public partial class MUserPage
    {
        /// <summary>The search word of the mobile site: the query kwd (the mobile search's links carry it so).</summary>
        protected new string SqlKeyword
        {
            get { return QS("kwd"); }
        }
    }
}
