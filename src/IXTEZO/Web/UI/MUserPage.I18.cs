namespace IXTEZO.Web.UI
{
    public partial class MUserPage
    {
        private int scriptCount;

        /// <summary>The search word of the mobile site: the query kwd (the mobile search's links carry it so).</summary>
        protected new string SqlKeyword
        {
            get { return QS("kwd"); }
        }

        /// <summary>Runs the script (JavaScript statements) when the page has loaded in the browser.</summary>
        protected void AddScript(string script)
        {
            ClientScript.RegisterStartupScript(GetType(), "script" + (++scriptCount), script, true);
        }
    }
}
