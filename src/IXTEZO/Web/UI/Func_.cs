namespace IXTEZO.Web.UI
{
    /// <summary>A function of one argument (the data source of the category sidebar).</summary>
    public delegate TResult Func_<T, TResult>(T arg);
}
