using System.Text;

/// <summary>
/// 汉字转拼音: the spelling of Chinese text by the first letter of each character's pinyin,
/// read from the GB2312 code of the character (its first-level characters are ordered by pinyin).
/// </summary>
public static class StrToPinyin
{
    /// <summary>The first GB2312 code of each initial, A to Z (no I, U, V); the last entry ends the first level.</summary>
    private static readonly int[] Starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
    private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

    /// <summary>
    /// The initials of the Chinese characters of the text ("资料" gives "ZL"); ASCII letters and
    /// digits are kept, other characters dropped.
    /// </summary>
    public static string GetChineseSpell(string strText)
    {
        StringBuilder sb = new StringBuilder();
        if (string.IsNullOrEmpty(strText)) return string.Empty;
        Encoding gb = Encoding.GetEncoding(936);
        foreach (char c in strText)
        {
            if (c < 128)
            {
                if (char.IsLetterOrDigit(c)) sb.Append(c);
                continue;
            }
            byte[] b = gb.GetBytes(c.ToString());
            if (b.Length != 2) continue;
            int code = b[0] * 256 + b[1];
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= Starts[i] && code < Starts[i + 1])
                {
                    sb.Append(Letters[i]);
                    break;
                }
            }
        }
        return sb.ToString();
    }
}
