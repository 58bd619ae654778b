using System;

namespace IXTEZO.BLL
{
    public static partial class Site
    {
        /// <summary>A document number: the prefix and the time to the millisecond.</summary>
        public static string GetDocID(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
}
