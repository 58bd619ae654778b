/*
 * Handles an admin form that takes an .xls or .xlsx upload, stores it under /UploadFiles/Excles/
 * and saves a tbImports record describing it. Page_Load fills the form from an existing record
 * through SetupObject. btnSubmit_Click checks that a file or path was given, then hands SaveObject
 * to the shared editor handler. SaveObject calls FillObject, which builds the entity, saves any
 * upload and, when the stored path changed, calls ImportData. ImportData reads the first sheet
 * into a newly created SQL table, calling SetDateType on every cell to widen that table's column
 * types; the shared fields OBJ, workbook and dic carry state between these steps.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using IXTEZO;
using System.IO;
using IXTEZO.Utls;
using NPOI;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using IXTEZO.Web.UI;
namespace IXTEZO.Web.Manager
{
    public class daorus_edit : AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected HiddenField hdTbName;
        protected TextBox txtTitle;
        protected FileUpload fu1;
        protected TextBox txtPath;
        protected HtmlGenericControl aaa;
        protected TextBox hdPath;
        protected TextBox txtShortDesc;
        protected DropDownList ddlRanking;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected HtmlForm form2;

        /// <summary>
        /// 操纵的对象名
        /// </summary>
        protected string ObjectName = string.Empty;

        /// <summary>
        /// All four permission overrides return the same id, so viewing, deleting, updating and
        /// inserting are gated by one permission.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string ItemName
        {
            get { return "文件"; }
        }

        protected override string TableName
        {
            get { return "tbImports"; }
        }

        /// <summary>
        /// Set by ReadObject or FillObject; FillObject sets it to null when the file type is
        /// rejected, and SaveObject checks for that before saving.
        /// </summary>
        protected IXTEZO.Entities.tbImports OBJ;

        /// <summary>
        /// Loaded by ImportData from the stored file and closed once the import ends.
        /// </summary>
        protected IWorkbook workbook;

        /// <summary>
        /// Per-column metadata keyed "field0", "field1" and so on: [0] header text, [1] inferred
        /// SQL type or null, [2] length or null, [3] true once a blank cell is seen; ImportData
        /// creates it, SetDateType updates it and the CREATE TABLE step reads it.
        /// </summary>
        protected Dictionary<string, Object[]> dic;

        /// <summary>
        /// 读取要操作的对象
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<IXTEZO.Entities.tbImports>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// 填充对象
        /// </summary>
        protected virtual void FillObject()
        {
            // A new entity is built on every save; for an edit the ID and Attach make the save an
            // update, while new records and copies get no ID and are inserted.
            OBJ = new IXTEZO.Entities.tbImports();
            if ((OID > 0) && (OAction != "copy"))
            {
                OBJ.ID = OID;
                OBJ.Attach(); //核心：启用SQL同步修改功能

            }
            OBJ.OrderID     = Ranking;
            OBJ.Enable      = true;
            OBJ.InputTime   = InputTime;
            OBJ.SrcFilename = txtPath.Text.Trim();
            OBJ.Title       = txtTitle.Text.Trim();
            OBJ.Description = txtShortDesc.Text.Trim();
            OBJ.ContentSize = 0;
            OBJ.UpdateTime  = System.DateTime.Now;
            string sSuffixLimit = ".xls,.xlsx";//上传后缀限制
            string suffix = "";
            // The suffix comes from the upload (lowercased) or else from the stored path after its
            // last dot; that suffix is compared as is, so "report.xlsx" passes, while "notes.csv",
            // or a path with no dot past the first character, is rejected.
            if (fu1.HasFile)
            {
                suffix = Path.GetExtension(fu1.FileName).ToLower();
            }
            else if ((!string.IsNullOrEmpty(OBJ.SrcFilename)))
            {
                int filenameindex = OBJ.SrcFilename.LastIndexOf(".");
                if (filenameindex > 0)
                {//从上传文件地址记录获取文件后缀名
                    suffix = OBJ.SrcFilename.Substring(filenameindex);
                }
            }
            if (string.IsNullOrEmpty(suffix) || (-1 == Array.IndexOf<string>(sSuffixLimit.Split(','), suffix)))
            {
                // A null OBJ makes SaveObject skip the database save.
                Alert("请选择“" + sSuffixLimit + "”后缀文件上传。"); OBJ = null; return;
            }
            if (fu1.HasFile)//当上传控件有文件时
            {
                string filepath = @"/UploadFiles/Excles/";
                DateTime now = DateTime.Now;
                // A millisecond timestamp plus the suffix, so each upload gets its own file and a
                // new SrcFilename, which later triggers the import.
                string filename = now.ToString("yyyyMMddHHmmssfff") + suffix;
                string s_pathname = Path.Combine(Context.Server.MapPath(filepath), filename);//要保存服务器地址
                OBJ.FileName = fu1.FileName;
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(s_pathname)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(s_pathname));
                    }
                    fu1.SaveAs(s_pathname);
                    // SrcFilename takes the new virtual path only after SaveAs succeeds; on
                    // failure the error is logged and shown, and the method carries on with the
                    // path typed in txtPath.
                    OBJ.SrcFilename = filepath + filename;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    Alert("上传失败，请重试！");
                }
            }
            string view_pathname = Context.Server.MapPath(OBJ.SrcFilename);//服务器地址
            if ((File.Exists(view_pathname)))
            {
                FileInfo fi = new FileInfo(view_pathname);
                // Size in kilobytes by integer division, e.g. 5,000 bytes gives 4.
                OBJ.ContentSize = ComUtls.ParseInt((fi.Length / 1024), 1024);
            }
            OBJ.TbName = hdTbName.Value.Trim();
            // Edits keep the table name from the hidden field, so a re-import replaces the same
            // table; new records and copies get a generated name, e.g. a hash of -12345 and
            // millisecond 7 give "tbGeneration_-123457", which becomes "tbGeneration_a123457".
            if (OID < 1 || OAction.Equals("copy"))
            {
                if (OBJ.FileName == null)
                {
                    OBJ.FileName = "";
                }
                OBJ.TbName = "tbGeneration_" + OBJ.FileName.GetHashCode() + DateTime.Now.Millisecond;
                OBJ.TbName = OBJ.TbName.Replace("-", "a");
            }
            // Title falls back to the uploaded file name, then to the table name.
            if (string.IsNullOrEmpty(OBJ.Title))
            {
                OBJ.Title = OBJ.FileName;
            }
            if (string.IsNullOrEmpty(OBJ.Title))
            {
                OBJ.Title = OBJ.TbName;
            }
            // hdPath holds the path loaded by SetupObject, so a fresh upload always differs and
            // imports, while saving without a new file keeps the existing table and Josn.
            if (!hdPath.Text.Equals(OBJ.SrcFilename))
            {
                ImportData(OBJ.SrcFilename, OBJ.TbName);
            }
        }

        /// <summary>
        /// Widens the recorded type and length of one column from one cell value; repeated over all
        /// rows, the column ends up with a type every value fits.
        /// </summary>
        protected virtual void SetDateType(string columnname, Object value)
        {
            Object[] arr = dic[columnname];
            bool ischange = false;
            string sv;
            // A blank cell only marks the column nullable; its type and length stay as they were.
            if (value == null || string.IsNullOrEmpty(sv = value.ToString()))
            {
                arr[3] = true;
                ischange = true;
            }
            else
            {
                string typename = deftype;

                // Width is twice the text length but never below the recorded width or 6, e.g.
                // "abc" gives 6 and "hello world" gives 22.
                int length = sv.Length * 2;

                int defLen = arr[2] == null ? 6 : (int)arr[2];

                if (length < defLen)//长度小于表头，使用表头长度
                {
                    length = defLen;
                }
                // Numeric cells arrive from ImportData as double, so numbers map to "float" and
                // date cells to "datetime".
                if (value is int)
                {
                    typename = "int";
                }
                else if (value is float)
                {
                    typename = "float";
                }
                else if (value is double)
                {
                    typename = "float";
                }
                else if (value is DateTime)
                {
                    typename = "datetime";
                }
                else
                {
                    // Strings and booleans keep nvarchar, change only when wider than recorded,
                    // and above 4000 switch to text with length 16.
                    if (arr[2] == null || length > (int)arr[2])
                    {
                        ischange = true;
                    }
                    if (length > 4000)
                    {
                        typename = "text";
                        length = 16;
                        ischange = true;
                    }
                }
                if (!ischange)
                {
                    // Trailing zeros and a bare dot are cut to tell whole numbers apart: 2.50
                    // stays "float", 3 becomes "int", and 123456789 (more than 8 digits) becomes
                    // "varchar".
                    if (typename.Equals("float"))
                    {
                        string s = sv.TrimEnd(new char[] { '0' });
                        string sv2 = s.TrimEnd(new char[] { '.' });
                        sv = sv2;
                        if (sv2.IndexOf(".")==-1)
                        {
                            typename = "int";
                            if (sv.Length>8)
                            {
                                typename = "varchar";
                            }
                        }
                    }
                    // Merging with the earlier type: int with float gives float; a recorded text
                    // or char type stays when the new type is not nvarchar; otherwise the new type
                    // wins, e.g. float then "abc" becomes nvarchar.
                    if (!typename.Equals(arr[1]))
                    {
                        if (arr[1] != null)
                        {
                            if (("int".Equals(arr[1]) && typename.Equals("float"))||("float".Equals(arr[1]) && typename.Equals("int")))
                            {
                                typename = "float";
                            }
                            else if ("text".Equals(arr[1]) || (arr[1].ToString().Contains("char") && !deftype.Equals(typename)))
                            {
                                typename = arr[1].ToString();
                            }
                        }
                        ischange = true;
                    }
                }
                if (ischange)
                {
                    // Once a column is text its type is never replaced, and the length only grows.
                    if (!"text".Equals(arr[1]))
                    {
                        arr[1] = typename;
                    }
                    if (arr[2] == null || length > (int)arr[2])
                    {
                        arr[2] = length;
                    }
                }
            }
            if (ischange)
            {
                dic[columnname] = arr;
            }
        }
        /// <summary>
        /// Type used for text values and for columns that never get a type.
        /// </summary>
        private string deftype = "nvarchar";
        /// <summary>
        /// Reads the file at path into table tbname, dropping and recreating that table, and stores
        /// the column map in OBJ.Josn; an empty path does nothing.
        /// </summary>
        protected virtual void ImportData(string path, string tbname)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            // Doubling ']' keeps the name valid inside bracketed identifiers.
            string sqltbname = (tbname ?? "").Replace("]", "]]");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            //excle
            path = IOUtls.GetMapPath(path);

            using (FileStream excelfs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // Files ending in .xls open as HSSF, all others as XSSF.
                if (path.EndsWith(".xls"))
                {
                    workbook = new HSSFWorkbook(excelfs);
                }
                else
                {
                    workbook = new XSSFWorkbook(excelfs);
                }
            }
            // Pictures for this file go to a folder named from the hash of its physical path, with
            // '-' replaced by 'a'.
            string filepath = "/UploadFiles/excles/" + path.GetHashCode();
            filepath = filepath.Replace("-", "a");
            string namepath = IOUtls.GetMapPath(filepath).TrimEnd(new char[] { '/' });
            IRow row = null;
            ICell cell = null;

            // Only the first sheet is read; its first row gives the column headers.
            ISheet sheet = workbook.GetSheetAt(0);
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
            List<string> listsql = new List<string>();
            List<PicturesInfo> listPictures = NpoiExtend.GetAllPictureInfos(sheet, null);
            if (rows.MoveNext())
            {
                row = (IRow)rows.Current;
                this.dic = new Dictionary<string, Object[]>();
                // LastCellNum is one past the last cell index, or -1 for an empty row, which
                // Math.Max turns into 0.
                int cellcount = Math.Max((int)row.LastCellNum, 0);
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("INSERT INTO [{0}] (", sqltbname);
                string sfield = "";
                string stitle = "";

                // Headers by index, used below to spot picture columns.
                string[] orges = new string[cellcount];

                for (int i = 0; i < cellcount; i++)
                {
                    sfield = "field" + i;
                    cell = row.GetCell(i);
                    stitle = cell == null ? "" : cell.ToString().Trim();
                    // Entry layout: header, type, length, nullable flag, with type and length
                    // unset until data is seen.
                    this.dic.Add(sfield, new object[] { stitle, null, null, false });
                    sb.AppendFormat("[{0}]", sfield);
                    if (i < cellcount - 1)
                    {
                        sb.Append(",");
                    }
                    orges[i] = stitle;
                    // This local dic hides the field and maps each column to its header; it is
                    // what ends up in Josn.
                    dic.Add(sfield, stitle);
                }
                sb.Append(") VALUES (");
                // INSERT prefix reused for every data row.
                string sqlkaitou = sb.ToString();
                sb = new StringBuilder();

                while (rows.MoveNext())
                {
                    row = (IRow)rows.Current;
                    sb.Append(sqlkaitou);
                    for (int j = 0; j < cellcount; j++)
                    {
                        cell = row.GetCell(j);
                        string orginalType = orges[j];
                        object o = null;
                        sfield = "field" + j;

                        // In a column whose header has the "(图片)" marker, the pictures anchored at
                        // the cell are written as files and the value becomes their comma-joined
                        // paths, e.g. row index 4, column 2, two pictures give names starting
                        // "5_2_0" and "5_2_1".
                        if (orginalType.IndexOf("(图片)") > -1)
                        {
                            CellInfo info = new CellInfo();
                            info.Cell = cell;
                            info.ColumnIndex = j;
                            info.RowIndex = row.RowNum;
                            List<PicturesInfo> lp = NpoiExtend.FilterPicture(listPictures, info);
                            if (lp.Count > 0)
                            {
                                if (!Directory.Exists(namepath))
                                {
                                    Directory.CreateDirectory(namepath);
                                }
                                int count = lp.Count;
                                StringBuilder sbpath = new StringBuilder();
                                for (int fn = 0; fn < count; fn++)
                                {
                                    string pathnamefile = string.Format("{0}/{1}_{2}_{3}{4}", namepath, info.RowIndex + 1, info.ColumnIndex, fn, lp[fn].PictureType);

                                    using (FileStream fs = File.OpenWrite(pathnamefile))
                                    {
                                        fs.Write(lp[fn].Data, 0, lp[fn].Data.Length);
                                    }

                                    sbpath.Append("/").Append(NpoiExtend.UrlConvertToR(pathnamefile)).Append(",");
                                }
                                o = sbpath.ToString().TrimEnd(new char[] { ',' });
                            }
                        }
                        else
                        {
                            if (cell != null)
                            {
                                // Date-formatted numbers become DateTime, other numbers double,
                                // booleans bool; every other cell type is read through
                                // StringCellValue.
                                switch (cell.CellType)
                                {
                                    case CellType.Numeric:
                                        if (DateUtil.IsCellDateFormatted(cell))
                                        {
                                            o = cell.DateCellValue;
                                        }
                                        else
                                        {
                                            o = cell.NumericCellValue;
                                        }
                                        break;
                                    case CellType.Boolean:
                                        o = cell.BooleanCellValue;
                                        break;
                                    default:
                                        o = cell.StringCellValue.Trim();
                                        break;
                                }
                            }
                        }

                        // Every value is written as a quoted literal with single quotes doubled,
                        // and a missing value as '', so each row supplies all cellcount values.
                        sb.AppendFormat("'{0}'", o == null ? "" : o.ToString().Replace("'", "''"));
                        if (j < cellcount - 1)
                        {
                            sb.Append(",");
                        }
                        this.SetDateType(sfield, o);
                    }
                    sb.Append(");");
                    // The batch is flushed when the sheet row index is a multiple of 1000, so rows
                    // 1 to 1000 form the first batch; the rest is flushed after the loop.
                    if (row.RowNum % 1000 == 0)
                    {
                        listsql.Add(sb.ToString());
                        sb = new StringBuilder();
                    }
                }
                if (sb.Length > 0)
                {
                    listsql.Add(sb.ToString());
                    sb = null;
                }
                // The old table is dropped and the new one filled in one transaction, so a failure
                // keeps the previous import.
                DbTran tran = DbSession.Default.BeginTran();
                try
                {
                    try
                    {
                        tran.Excute(string.Format("DROP TABLE [{0}]", sqltbname));
                    }
                    catch { }
                    StringBuilder sbc = new StringBuilder();
                    // Builds e.g. "[field0] [nvarchar](22) null," for each column, after an
                    // identity ID primary key.
                    sbc.AppendLine().AppendFormat(@"CREATE TABLE [{0}]
(
	[ID] [int] IDENTITY(1,1) NOT NULL,", sqltbname);
                    foreach (string key in this.dic.Keys)
                    {
                        Object[] arr = this.dic[key];
                        // A column that never got a type or length becomes nvarchar(100); "null"
                        // is added only when a blank cell was seen.
                        string type = arr[1] == null ? deftype : arr[1].ToString();
                        int length = arr[2] == null ? 100 : (int)arr[2];
                        sbc.AppendFormat(@"
	[{0}] [{1}]{2} {3},", key, type, type.Contains("char") ? "(" + length + ")" : "", true.Equals(arr[3]) ? "null" : "");
                    }
                    sbc.AppendFormat(@"
	CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED
	([ID] ASC) ON [PRIMARY]) ON [PRIMARY]", sqltbname);
                    tran.Excute(sbc.ToString());
                    if (listsql.Count > 0)
                    {
                        foreach (string sq in listsql)
                        {
                            tran.Excute(sq);
                        }
                    }
                    tran.Commit();
                }
                finally
                {
                    // The transaction is closed whether the commit succeeds or an exception leaves
                    // this method.
                    tran.Close();
                }
                listsql.Clear();
            }
            if (workbook != null) { workbook.Close(); }
            if (OBJ != null)
            {
                // Josn gets the field-to-header map, e.g. {"field0":"Name"}, even when the sheet
                // had no rows.
                OBJ.Josn = Newtonsoft.Json.JsonConvert.SerializeObject(dic);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // 如果页面请求不是由Web窗体回发(Post)回服务器，执行如下代码
            // 如果需要在页面第一次加载时执行某些特殊操作，请在此添加代码
            if (!IsPostBack)
            {
                // New records default the input time to now.
                if (OID < 1)
                {
                    InputTime = DateTime.Now;
                }
                FillRanking();
                BindColumns();
                SetupObject();
                currentPosition.Add("导入excle管理", "##");
            }
        }

        /// <summary>
        /// Empty hook that subclasses can override.
        /// </summary>
        protected virtual void BindColumns()
        {

        }

        protected virtual void SetupObject()
        {
            // New records have nothing to load; a copy gets a fresh input time.
            if (OID < 1)
            {
                return;
            }

            ReadObject();
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }

            InputTime = OBJ.InputTime;
            Ranking = OBJ.OrderID;
            txtTitle.Text = OBJ.Title;
            txtShortDesc.Text = OBJ.Description;
            txtPath.Text = OBJ.SrcFilename;

            // The stored path is kept here read-only so FillObject can tell whether the file
            // changed.
            hdPath.Text = OBJ.SrcFilename;
            hdPath.ReadOnly = true;

            // Keeps the table name so an edit re-imports into the same table.
            hdTbName.Value = OBJ.TbName;



        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The post source is checked before the command is handled.
            CheckPostSourceAndRedirect();
            string actionstring = ((Button)sender).CommandName.ToLower();

            switch (actionstring)
            {
                // Both "return" and "save" need a path or an upload before any server-side work
                // runs.
                case "return":
                case "save":
                    {
                        string path = txtPath.Text.Trim();
                        if (string.IsNullOrEmpty(path) && !fu1.HasFile)
                        {
                            Alert("未选择上传文件。"); //尽早提示用户，避免后台执行时耽误下一步操作
                            return;
                        }
                    }
                    break;
            }
            // SaveObject is passed as a delegate to the shared editor handler.
            ActionEditorButton_Click(sender, e, ObjectName, new AdminPage.DeliBindBatch(SaveObject));
        }

        protected virtual void SaveObject()
        {
            // FillObject may save the upload, run the import, or set OBJ to null.
            FillObject();
            if (OBJ == null)
            {
                return;
            }

            // The affected row count from Save is passed to SaveObjectNotify.
            int iAffctRow = DbSession.Default.Save(OBJ);
            SaveObjectNotify(iAffctRow, ObjectName);
        }

    }
}
