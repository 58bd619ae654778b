using BlueCrystal.Data;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>The bracketed names of the fields joined by commas, with DISTINCT in front when distinct is true.</summary>
        public static string GetFields(bool distinct, params Field[] fields)
        {
            return (distinct ? "DISTINCT " : string.Empty) + GetFields(fields);
        }
    }
}
