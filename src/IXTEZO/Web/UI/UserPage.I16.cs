namespace IXTEZO.Web.UI
{
    public partial class UserPage
    {
        /// <summary>The action of the query (action).</summary>
        public string OAction
        {
            get { return QS("action"); }
        }

        /// <summary>Ends the request with the message page showing the message (as information).</summary>
        public void ShowMsgPage(string message)
        {
            ShowMsgPage(message, IXTEZO.OEnum.Common.MessageType.Info);
        }

        /// <summary>The search word (query string keyword).</summary>
        protected string SqlKeyword
        {
            get { return QS("keyword"); }
        }

        /// <summary>The values of an update, one for each field of NField.</summary>
        public object[] NValues { get; set; }
    }
}
