namespace NVTools
{
    /// <summary>自定义表单: the templates of the survey (custom form) page.</summary>
    public partial class SurveyTools
    {
        /// <summary>The survey template number temp: {temppath}/Other/Survey{NN}/index.html (Survey01 when missing).</summary>
        public static string GetTemp(int temp)
        {
            return NTools.GetOtherTempPath("Survey", "Survey" + (temp > 0 ? temp : 1).ToString().PadLeft(2, '0'));
        }
    }
}
