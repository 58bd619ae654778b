/// <summary>自定义表单模版: a form's template as cached for the front end ("Forms_Temp").</summary>
public static class FormTemplate
{
    /// <summary>The template's HTML, trimmed; an empty template gives an empty string.</summary>
    public static string ReadFormTemplate(string temp)
    {
        return (temp ?? string.Empty).Trim();
    }
}
