namespace IXTEZO.Web.UI
{
    public partial class AdminBasePage
    {
        /// <summary>Hands the message and the object (as JSON) to the opener's callback, then runs the script (e.g. reloading this frame) unless the pop-up closes.</summary>
        protected void Callback(string msg, string script, object obj, bool close)
        {
            Callback(msg, obj, close);
            if (!close && !string.IsNullOrEmpty(script)) AddScript(script);
        }
    }
}
