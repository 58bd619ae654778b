/*
 * Editor user control whose content travels in a posted form field named "content_" plus the
 * control ID; the word textarea is renamed to textarea__ on the way out and back on the way in.
 * Render writes a configuration script tag only once per request, using a Page.Items entry as a
 * flag that every editor on the page checks. Page_Load gives the control a default ID when none is
 * set, which fixes the form field name Value reads. GetImgData turns Directory and Max into a
 * comma-joined list of script property pairs for the markup.
 */
using System;
using System.Text;
using BlueCrystal.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using IXTEZO.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public class IXTEZOEditor_IXTEZOEditor : System.Web.UI.UserControl
{
    protected ASP.global_asax ApplicationInstance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected DefaultProfile Profile
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    private bool _isText = false;
    public bool IsText
    {
        get { return this._isText; }
    }

    private string _Value = string.Empty;
    public string Value
    {
        get
        {
            // The key depends on ID, so the ID must be final (see Page_Load) before Value is read
            // on a post.
            string key = "content_" + this.ID;
            // The post is read only while the stored value is empty; a value set in code or read
            // earlier hides the posted field. Example: a post of "  <textarea__>x  " under
            // content_nsweditor trims to "<textarea__>x" and is stored as "<textarea>x".
            if (string.IsNullOrEmpty(_Value) && Request[key] != null)
            {
                _Value = Request[key].ToString().Trim();
                if (!string.IsNullOrEmpty(_Value))
                {
                    _Value = _Value.Replace("textarea__", "textarea");
                }
            }
            else
            {
                // Outgoing content has "textarea" renamed to "textarea__", and the posted branch
                // reverses that. The stored value stays as set, so each read gives the same text.
                return _Value.Replace("textarea", "textarea__");
            }
            return _Value;
        }
        set
        {
            _Value = value;
        }
    }
    public string Text
    {
        get
        {
            // Text is an alias; reads and writes go through Value with the same textarea renaming.
            return Value;
        }
        set
        {
            Value = value;
        }
    }

    private int _Height = 400;
    public int Height
    {
        get { return this._Height; }
        set { this._Height = value; }
    }

    private int _Width = 800;
    public int Width
    {
        get { return this._Width; }
        set { this._Width = value; }
    }

    private string _Directory;
    public string Directory
    {
        get { return this._Directory; }
        set { this._Directory = value; }
    }
    private int max = -1;
    public int Max
    {
        get { return max; }
        set { max = value; }
    }
    /// <summary>
    /// Names the Page.Items entry that marks the config script as written for this request.
    /// </summary>
    protected string Key = "config";
    protected override void Render(HtmlTextWriter writer)
    {
        // Page.Items lives for one request, so of several editors on a page only the first to
        // render writes the script; the rest find the key already set.
        if (this.Page.Items[Key]==null)
        {
            writer.Write("<script charset=\"utf-8\" src=\"home.aspx?t=config\"></script>");
            // Add throws on a duplicate key, but the null check just above guarantees the key is
            // absent here.
            this.Page.Items.Add(Key, true);
        }
        base.Render(writer);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The default applies only when the markup gives no ID; it then makes the form field
        // content_nsweditor.
        this.ID = string.IsNullOrEmpty(this.ID) ? "nsweditor" : this.ID;
    }
    private string _Types = ""; 
    public string Types
    {
        get { return _Types; }
        set
        {
            _Types = value;
        
        }
    }
    private bool _SimpleMode;
    public bool SimpleMode
    {
        get { return _SimpleMode; }
        set { _SimpleMode = value; }
    }
    /// <summary>
    /// Each pair ends with a comma and the final Trim drops the comma left after the last one.
    /// Example: Directory "img" and Max 5 give directory:"img",Max:5. At the default Max of -1 the
    /// Max pair is left out, and with no Directory either the result is empty.
    /// </summary>
    protected string GetImgData()
    {
        StringBuilder sb = new StringBuilder();
        if (!string.IsNullOrEmpty(Directory))
        {
            sb.Append("directory:\"" + Directory + "\",");
        }
        if (Max > 0)
        {
            sb.Append("Max:" + Max + ",");
        }
        return sb.ToString().Trim(new char[] { ',' });
    }
}
