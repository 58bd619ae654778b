using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    public static partial class OSecurity
    {
        /// <summary>Whether at least seconds have passed since the last time.</summary>
        public static bool CheckInterval(System.DateTime last, int seconds)
        {
            return (System.DateTime.Now - last).TotalSeconds >= seconds;
        }
    }
}
