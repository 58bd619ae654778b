using System;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        public static int ParseInt(object o)
        {
            return ParseInt(o, 0);
        }
    }
}
