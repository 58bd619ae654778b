/// <summary>自定义表单工具: number parsing for the custom-form pages.</summary>
public static class FormDBTools
{
    /// <summary>The value as an int, or the default when it is not one.</summary>
    public static int ToInt(object value, int defaultValue)
    {
        int i;
        return value != null && int.TryParse(value.ToString().Trim(), out i) ? i : defaultValue;
    }
}
