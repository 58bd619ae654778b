/*
 * Renders a form (survey) chosen by OID. ReadOBJ loads the form record. DT lazily loads its
 * enabled fields in display order and caches them for the request. Page_Load puts the form, its
 * fields, a survey helper and title-based metadata into the Velocity context. It also serializes a
 * trimmed copy of the field list to JSON for the template. The template is picked by the temp
 * query value, which defaults to 1. GF and ClearGF read posted form values, rejecting any that
 * match StrRegex.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using BlueCrystal.Data;
using Newtonsoft.Json;
using IXTEZO.OConfig;
using IXTEZO.Web.UI;
using NVelocity;
using FormDB.Entity;
using IXTEZO.OEnum.Common;

public class Survey : UserPage, IRequiresSessionState
{
    /// <summary>
    /// No RegexOptions are passed, so matching is case-sensitive. For example, lowercase "and"/"or"
    /// and uppercase "UNION … SELECT" are caught.
    /// </summary>
    private const String StrRegex = @"^\+/v(8|9)|\b(and|or)\b.{1,6}?(=|>|<|\bin\b|\blike\b)|/\*.+?\*/|<\s*script\b|\bEXEC\b|UNION.+?SELECT|UPDATE.+?SET|INSERT\s+INTO.+?VALUES|(SELECT|DELETE).+?FROM|(CREATE|ALTER|DROP|TRUNCATE)\s+(TABLE|DATABASE)";

    /// <summary>
    /// An absent value gives "". A value matching StrRegex writes a message and ends the response,
    /// and Response.End normally stops the request there. Other values are returned trimmed.
    /// </summary>
    private static string GF(string paraName)
    {
        string str = HttpContext.Current.Request.Form[paraName];
        if (str == null) return "";
        else if (Regex.IsMatch(str, StrRegex))
        {
            HttpContext.Current.Response.Write("您提交的参数不合法！");
            HttpContext.Current.Response.End();
            return "";
        }
        return str == null ? string.Empty : str.Trim();
    }

    /// <summary>
    /// Same as the one-argument form, but returns defaultVal when the field is absent.
    /// </summary>
    private static string GF(string paraName, string defaultVal)
    {
        string str = HttpContext.Current.Request.Form[paraName];
        if (str == null) return defaultVal;
        else if (Regex.IsMatch(str, StrRegex))
        {
            HttpContext.Current.Response.Write("您提交的参数不合法！");
            HttpContext.Current.Response.End();
            return "";
        }
        return str == null ? defaultVal : str.Trim();
    }

    /// <summary>
    /// Returns the trimmed form value HTML-encoded for output.
    /// </summary>
    protected static string ClearGF(string paraName)
    {
        string val = HttpUtility.HtmlEncode(GF(paraName).Trim());

        return val;
    }

    private DataTable _DT;
    public DataTable DT
    {
        get
        {
            if (_DT == null)
            {

                // OID is formatted straight into the SQL. Fields are ordered by OrderID, then by
                // InputTime.
                _DT = DbSession.Default.FromSql(string.Format("SELECT [ID],[ShortDesc],[Title],[Type],[InitialText],[Length],[Css],[IsRequired],[IsVerify],[Regular],[Other],[Temp] FROM tbFields WHERE OID={0} AND IsEnable=1 ORDER BY OrderID ASC,InputTime ASC", this.OID)).ToDataTable();
            }
            return _DT;
        }
        set { this._DT = value; }

    }

    protected tbForms OBJ;

    protected void ReadOBJ()
    {


        // Both an OID below 1 and a record whose ID is below 1 lead to the failure message page.
        if (OID < 1)
            ShowMsgPage("参数值类型有误", MessageType.Failure);

        OBJ = tbForms.GetEntity(OID);

        if (OBJ.ID < 1) ShowMsgPage("表单不存在！", MessageType.Failure);

    }

    private int _TempID = -1;
    protected VelocityContext context = new VelocityContext();

    public int TempID
    {
        get
        {
            // -1 means not yet read. The temp query value is parsed with 1 as the default.
            if (_TempID == -1)
            {
                _TempID = IXTEZO.ComUtls.ParseInt(this.QS("temp"), 1);
            }
            return _TempID;
        }
        set { _TempID = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.AddDefaultMetaDescription = false;
        this.AddDefaultMetaKeyword = false;
        this.AddTitlePostfix = false;
        ReadOBJ();

        context.Put("thisobj", OBJ);
        context.Put("rows", DT.Rows);
        context.Put("surveytools", new NVTools.SurveyTools());
        context.Put("pagetitle", OBJ.Title);
        context.Put("meta_keywords", OBJ.Title);
        context.Put("meta_description", OBJ.Title);

        DT.TableName = "tbFields";
        Hashtable ht = new Hashtable();
        // The copy lets columns be removed for JSON without changing DT, which the context already
        // holds as rows. The JSON has Fields, State = 1 and OID.
        DataTable fdt = DT.Copy();
        fdt.Columns.Remove("Other");
        fdt.Columns.Remove("Temp");
        fdt.Columns.Remove("ShortDesc");
        fdt.Columns.Remove("Length");
        fdt.Columns.Remove("Css");
        ht.Add("Fields", fdt);
        ht.Add("State", 1);
        ht.Add("OID", OBJ.ID);

        context.Put("fieldsjosn", JsonConvert.SerializeObject(ht));

        Response.Clear();
        Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(NVTools.SurveyTools.GetTemp(TempID), context));
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
