using BlueCrystal.Data;

namespace IXTEZO.Web.UI
{
    public partial class UserPage
    {
        /// <summary>Whether the page still wants the request's session state after it is released (a download turns it off).</summary>
        public bool PostReleaseRequestState { get; set; }

        /// <summary>The first row of T matching the condition, or null.</summary>
        public T Get<T>(WhereClip where) where T : Entity, new()
        {
            return DbSession.Default.Get<T>(where);
        }
    }
}
