using System;
using System.Collections;
using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The lines of a text (one photo path a line), empty lines left out.</summary>
        public static string[] SplitByEnter(string text)
        {
            return (text ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
