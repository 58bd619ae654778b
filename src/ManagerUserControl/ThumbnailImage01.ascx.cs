/*
 * Image list control in which each image can carry extra named fields. hdKeys holds the field list
 * split by "$$", each entry either a bare field key or "name||key"; Value stores one line per
 * image, the URL followed by the field values joined by "$$", with lines joined by Separate. On
 * postback the Value getter builds those lines from comma lists posted under the text box client
 * ID plus "_src" and plus each field's key, and Page_Load does the reverse, splitting the stored
 * lines into a Repeater table with a URL column and one column per field. Text gives the posted
 * URL list alone.
 */
namespace ManagerUserControl
{
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Web;
    using System.Collections;
    using System.Web.Profile;
    using System.Web.UI.WebControls;

    public class ThumbnailImage01 : IXTEZO.Web.UI.RichBaseUserControl
    {
        protected Repeater rpt;
        protected TextBox TImages;
        protected HiddenField hdKeys;

        /// <summary>
        /// Unlike the static separator of ThumbnailImage, this one belongs to each instance; it
        /// joins lines in Value and splits them in Page_Load, so both must use the same setting.
        /// </summary>
        public string Separate 
        {
            get { return _Separate; }
            set { _Separate = value; }
        }
        private string _Separate = "\r\n";


        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax)(this.Context.ApplicationInstance);
            }
        }

        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile)(this.Context.Profile);
            }
        }
        private string _directory = "";
        private string _Name01 = string.Empty;
        private string _Name02 = string.Empty;
        public string Directory
        {
            get
            {
                return this._directory;
            }
            set
            {
                this._directory = value;
            }
        }

        public string Name01
        {
            get
            {
                return this._Name01;
            }
            set
            {
                this._Name01 = value;
            }
        }

        public string Name02
        {
            get
            {
                return this._Name02;
            }
            set
            {
                this._Name02 = value;
            }
        }
        private string _Text = "";
        public string Text
        {
            get
            {
                // On postback the posted URL list is returned with commas turned into Separate;
                // otherwise the field, which starts empty.
                if (base.IsPostBack)
                {
                    return GetValue("src").Replace(",", Separate);
                }
                return this._Text;


            }
        }
        private string _Value = "";
        public string Value
        {
            get
            {
                if (base.IsPostBack)
                {
                    string keys = GetHdKeys();
                    StringBuilder value = new StringBuilder();
                    // With no field list, Value is just the URL list, one per line.
                    if (string.IsNullOrEmpty(keys))
                    {
                        value.Append(GetValue("src").Replace(",", Separate));
                    }
                    else
                    {
                        string key1 = "src";
                        string[] src = GetValue(key1).Split(new char[] { ',' });
                        string[] keylist = IXTEZO.Utls.StringUtls.Split(keys, "$$");
                        string[] keyvalue = null;
                        string key2="";
                        System.Collections.Specialized.OrderedDictionary sl = new System.Collections.Specialized.OrderedDictionary();
                        foreach (string key in keylist)
                        {
                            // key + "$" is never empty, so every entry is handled; the trailing
                            // "$" marks bare keys and stays in the dictionary key.
                            if (!string.IsNullOrEmpty(key2 = key + "$"))
                            {
                                // For "title||t" the index is 5: the posted field t is read and
                                // stored under "title". A bare entry "alt" reads the posted field
                                // alt and is stored as "alt$".
                                int index = key2.IndexOf("||");
                                key1 = key ;
                                if (index > 0)
                                {
                                    key1 = key.Substring(index + 2);
                                    key2 = key.Substring(0, index);
                                }
                                keyvalue = GetValue(key1).Split(new char[] { ',' });
                                // An OrderedDictionary throws on a duplicate key. It keeps the
                                // fields in their order in hdKeys.
                                sl.Add(key2, keyvalue);
                            }
                        }
                        string vl = "";
                        // Each image gets one line; a field with fewer posted values than images
                        // contributes an empty value. Example: keys "alt$$title||t", src
                        // "a.jpg,b.jpg", alt "A,B", t "x" give "a.jpg$$A$$title||x" and
                        // "b.jpg$$B$$title||".
                        for (int ii = 0; ii < src.Length; ii++)
                        {
                            value.Append(src[ii]);
                            foreach (string key in sl.Keys)
                            {
                                value.Append("$$");
                                keyvalue = sl[key] as string[];
                                vl = ii < keyvalue.Length ? keyvalue[ii] : "";
                                // Named fields keep their name before "||" so Page_Load can match
                                // them by column name; bare fields are written by position only.
                                if (!key.EndsWith("$"))
                                {
                                    value.Append(key + "||" + vl);
                                }
                                else
                                {
                                    value.Append(vl);
                                }
                            }
                            value.Append(Separate);
                        }
                    }
                    // The separators are swapped for underscores so TrimEnd can drop the ones
                    // after the last line, then swapped back; underscores at the very end of the
                    // text are dropped too.
                    return value.ToString().Replace(Separate, "_____").TrimEnd(new char[] { '_' }).Replace("_____", Separate);
                }
                return this._Value;
            }
            set
            {
                // Outer bars are trimmed first, then whitespace; a null value throws.
                this._Value = value.Trim(new char[] { '|' }).Trim();
            }
        }

        public virtual string GetEval(string key, RepeaterItem Container)
        {
            DataRowView drv = (DataRowView)Container.DataItem;
            if (drv.Row.Table.Columns.Contains(key))
            {
                return drv[key].ToString();
            }
            return "";
        }
        public virtual string GetValue(string key)
        {
            // Bars and dollar signs become "，" and line breaks are removed, so a posted value
            // cannot add "||", "$$" or line breaks to the stored format.
            return base.RF(TImages.ClientID + "_" + key).Replace("|", "，").Replace("$", "，").Replace("\r","").Replace("\n","").Replace("\r\n","");
        }

        private string GetArrByIndex(string[] arr, int index)
        {
            if (index >= arr.Length)
            {
                return string.Empty;
            }
            return arr[index];
        }

        public string GetHdKeys()
        {
            // Looks the hidden field up with FindControl rather than the field; an empty string is
            // returned when it is not found.
            HiddenField hd = this.FindControl("hdKeys") as HiddenField;
            if (hd != null)
            {
                return hd.Value.Trim();
            }
            return "";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            if (string.IsNullOrEmpty(this._directory))
            {
                string str = base.Request.Url.AbsolutePath.ToLower();
                if (str.Contains("project"))
                {
                    this._directory = "project";
                }
                else
                {
                    this._directory = "product";
                }
            }
            if (string.IsNullOrEmpty(this._Name01))
            {
                this._Name01 = Directory.ToLower().Contains("project") ? "方案图片" : "产品图片";
            }
            if (string.IsNullOrEmpty(this._Name02))
            {
                this._Name02 = Directory.ToLower().Contains("project") ? "方案大图" : "产品大图";
            }
            if (!base.IsPostBack && !string.IsNullOrEmpty(this._Value))
            {
                this.TImages.Text = this._Value;
            }
            if (!string.IsNullOrEmpty(this._Value))
            {
                // The same hdKeys list used on postback decides the extra columns, so it must
                // match the one the value was built with.
                string keys = GetHdKeys();
                string[] ll = IXTEZO.Utls.StringUtls.Split(this._Value, Separate);
                if (ll != null)
                {
                    DataTable Dt = new DataTable("tbImg");
                    DataColumn dc = new DataColumn();
                    dc.ColumnName = "URL";
                    dc.DataType = System.Type.GetType("System.String");
                    dc.AllowDBNull = true;
                    dc.DefaultValue = "";
                    Dt.Columns.Add(dc);
                    if (!string.IsNullOrEmpty(keys))
                    {
                        string[] keylist = IXTEZO.Utls.StringUtls.Split(keys, "$$");
                        
                        // Bare keys get column01, column02 and so on by their place among
                        // non-empty entries, named ones counting too; "name||key" uses the name.
                        // Keys "alt$$title||t" give columns URL, column01 and title.
                        int i=1;
                        foreach (string keyed in keylist)
                        {
                            
                            if (!string.IsNullOrEmpty(keyed))
                            {
                                string keyedkey = "column" + (i>9 ? i.ToString() : "0" + i.ToString());
                                if (keyed.Contains("||"))
                                {
                                    keyedkey = keyed.Substring(0, keyed.IndexOf('|'));
                                }
                                dc = new DataColumn();
                                dc.ColumnName = keyedkey;
                                dc.DataType = System.Type.GetType("System.String");
                                dc.AllowDBNull = true;
                                dc.DefaultValue = "";
                                Dt.Columns.Add(dc);
                                i++;
                            }
                            
                        }
                    }
                  

                    foreach (string s in ll)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            DataRow dr = Dt.NewRow();
                            // Only with extra columns is a line split into parts; otherwise the
                            // whole line is the URL.
                            if (Dt.Columns.Count > 1)
                            {
                                string[] keysedvalues = IXTEZO.Utls.StringUtls.Split(s, "$$");
                                int ii = 0;
                                foreach (string keysedvalue in keysedvalues)
                                {
                                    string _ed = keysedvalue;
                                    // Part 0 is the URL and part n goes to columnNN by default;
                                    // e.g. "a.jpg$$A$$title||x" sets URL to a.jpg, column01 to A
                                    // and title to x.
                                    string keyedkey = "column" + (ii>9 ? ii.ToString() : "0" + ii.ToString());
                                    if (ii == 0)
                                    {
                                        keyedkey = "URL";
                                    }
                                    int index = _ed.IndexOf("||");
                                    if (index > 0)
                                    {
                                        keyedkey = keysedvalue.Substring(0, index);
                                        _ed = _ed.Substring(index+2);
                                    }
                                    // A name that is not a column falls back to the positional
                                    // column, and a part with no matching column at all is
                                    // dropped.
                                    if (Dt.Columns.Contains(keyedkey))
                                    {
                                        dr[keyedkey] = _ed;
                                    }
                                    else
                                    {
                                        keyedkey = "column" + (ii > 9 ? ii.ToString() : "0" + ii.ToString());
                                        if (Dt.Columns.Contains(keyedkey))
                                        {
                                            dr[keyedkey] = _ed;
                                        }
                                    }
                                    ii++;
                                }
                                
                            }
                            else
                            {
                                dr["URL"] = s;
                            }
                            Dt.Rows.Add(dr);
                        }
                    }
                    if (Dt.Rows.Count > 0)
                    {
                        this.rpt.DataSource = Dt;
                        this.rpt.DataBind();
                    }
                }
            }
        }
    }
}
