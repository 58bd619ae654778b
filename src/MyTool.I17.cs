public static partial class MyTool
{
    /// <summary>The site's address as this request reached it (scheme, host and port).</summary>
    public static string GetCurSiteDomain()
    {
        return IXTEZO.BLL.Mem.GetCurSiteDomain();
    }
}
