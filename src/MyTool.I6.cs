public static partial class MyTool
{
    /// <summary>Drops the cached category and attribute tables (OCache.*) the trees and filters are built from.</summary>
    public static void Clear()
    {
        NVEngine.Tools.NewTools.ClearCache("OCache.");
    }
}
