/*
 * Generates static PC and mobile HTML pages for site columns in small batches, one batch per
 * request, and reports progress as JSON. Init reads the requested column IDs, optionally in the
 * bulk "type;id;parent" format, and builds a progress Hashtable for each column that has records.
 * It also queues the column keys in static fields that outlive the request, and rebuilds the site
 * maps and, for larger runs, the enabled micro pages. Each later request takes the head of the
 * queue and renders up to SelectCount records after the stored CurrentID. It does this through
 * reflected Create…Html methods cached in MehHT, then writes that column's progress and ends the
 * response. Because the state is static, every request to this page shares one queue.
 */
using IXTEZO.Mobile;
using IXTEZO.Entities;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using NVEngine.Tools;
using NVTools;
using BlueCrystal.Data;
using System.Data;


namespace IXTEZO.Web.Manager
{
	public class OneKeyLing : AdminPageSet
    {
        #region 静态方法缓存
        /// <summary>
        /// The two types searched by name for the static Create{ColumnType}Html methods that render
        /// one record for PC and for mobile.
        /// </summary>
        protected Type PCCreateType = typeof(IXTEZO.Web.Tools.CreateHTML);
        protected Type MobileCreateType = typeof(Mobile.CreateHTML);
        /// <summary>
        /// Shared cache of reflected methods, keyed by the type name followed by the method name,
        /// so GetMethod runs once per type and method.
        /// </summary>
        protected static Hashtable MehHT = new Hashtable();
        #endregion



        #region 参数，属性

        protected int success;
        protected int failure;
        protected int surplus;

        /// <summary>
        /// Query value "checkOneLoad"; when it equals "true", Page_Load runs Init again and
        /// discards the queue left by an earlier run.
        /// </summary>
        private string CheckOneLoad
        {
            get
            {
                return QS("checkOneLoad");
            }
        }

        /// <summary>
        /// Bulk requests only: maps "type;columnID" to the parent IDs requested for that column,
        /// where "1" means the top level.
        /// </summary>
        private Hashtable KeyValues = new Hashtable();
        private bool isBulk = false;//是否批量生成
        private string _IDS;
        /// <summary>
        /// Parsed once per request. Reading it also sets isBulk and fills KeyValues, so it must be
        /// read before either of them is used.
        /// </summary>
        public string IDS
        {
            get
            {
                if (_IDS == null)
                {
                    // Single quotes and leading or trailing commas are stripped, so "'3,4',"
                    // becomes "3,4".
                    _IDS = QS("ids", RF("ids")).Replace("'", "").Trim(',');
                    if (!string.IsNullOrEmpty(_IDS))
                    {
                        #region 批量生成数据
                        // Bulk mode needs a match for "letters;digits;digits" anywhere in the
                        // value and a non-empty MENU_COLUMN_PERMISSION_0. Otherwise the value is
                        // treated as a plain ID list.
                        Regex reg = new Regex(@"([a-z]{3,};\d+;\d+,?)+");
                        if (!string.IsNullOrEmpty(ColumnTools.MENU_COLUMN_PERMISSION_0) && reg.Match(_IDS).Success)
                        {
                            //批量循环生成
                            isBulk = true;
                            string[] IDSs = _IDS.Split(',');
                            string[] IDS = null;
                            _IDS = "";
                            foreach (string item in IDSs)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    // Items without exactly three parts are skipped. "news;12;3"
                                    // gives the key "news;12" and the value "3".
                                    IDS = item.Split(';');
                                    if (IDS != null && IDS.Length == 3)
                                    {
                                        //重构为标准格式
                                        string key = IDS[0].ToLower() + ";" + IDS[1];
                                        string value = IDS[2];
                                        //包含值
                                        List<string> list = KeyValues[key] as List<string>;
                                        bool isAdd = false;
                                        if (list == null)
                                        {
                                            list = new List<string>();
                                            isAdd = true;
                                        }

                                        // Duplicates are ignored, and once "1" is in a list no
                                        // later value is added. "news;12;3,news;12;1,news;12;5"
                                        // therefore gives ["3","1"].
                                        if (!list.Contains("1") && !list.Contains(value))
                                        {
                                            list.Add(value);

                                            if (isAdd)
                                            {
                                                KeyValues.Add(key, list);
                                            }
                                            else
                                            {
                                                KeyValues[key] = list;
                                            }
                                        }
                                    }
                                }
                            }
                            //KeyValues Key,"栏目主ID;父ID" value id
                            StringBuilder sb = new StringBuilder();
                            // Each key contributes its column ID, so several parents of one column
                            // collapse into one ID: the example above yields "12".
                            foreach (string key in KeyValues.Keys)
                            {
                                sb.Append(key.Substring(key.LastIndexOf(';') + 1));
                                sb.Append(",");
                            }
                            _IDS = sb.ToString().Trim(',');
                        }
                        else
                        {
                            // Plain mode removes every semicolon, so "3;,4" becomes "3,4".
                            _IDS = _IDS.Replace(";", "");
                        }
                        #endregion
                    }
                }
                return _IDS;
            }
        }

        private int _SelectCount = -1;
        /// <summary>
        /// Rows fetched per request, read from the query value "SelectCount"; -1 marks it as not
        /// yet read.
        /// </summary>
        public int SelectCount
        {
            get
            {
                if (_SelectCount == -1)
                {
                    _SelectCount = ComUtls.ParseInt(QS("SelectCount"), 10);
                }
                return _SelectCount;
            }
        }
        #endregion

        /// <summary>
        /// Builds the name "Create" + column type + "Html" and calls that static method on the PC
        /// CreateHTML type with the record ID and file name.
        /// </summary>
        protected void CreatePCHtml(IXTEZO.Web.API.ColumnType type, int oid, string targetFileName)
        {
            string _Method = "Create" + type.ToString() + "Html";

            string key = PCCreateType.ToString() + _Method;
            // The lookup runs without the lock; only the insert is locked. The ContainsKey check
            // stops two first calls from both adding the key, which would throw.
            MethodInfo mi = MehHT[key] as MethodInfo;
            if (mi == null)
            {
                mi = PCCreateType.GetMethod(_Method);
                lock (MehHT)
                {
                    if (!MehHT.ContainsKey(key))
                    {
                        MehHT.Add(key, mi);
                    }
                }
            }
            mi.Invoke(null, new object[] { oid, targetFileName });
        }

        /// <param name="modelName">针对分类有独立界面的，如 列表类型 1:theme/item1 2:theme/item2</param>
        protected void CreateMobileHtml(IXTEZO.Web.API.ColumnType type, int oid, string targetFileName, string modelName)
        {
            string _Method = "Create" + type.ToString() + "Html";

            string key = MobileCreateType.ToString() + _Method;
            MethodInfo mi = MehHT[key] as MethodInfo;
            if (mi == null)
            {
                mi = MobileCreateType.GetMethod(_Method);
                lock (MehHT)
                {
                    if (!MehHT.ContainsKey(key))
                    {
                        MehHT.Add(key, mi);
                    }
                }
            }
            // Mobile renderers take either (id, file name) or (id, file name, model), so the
            // argument list is chosen from the method's parameter count.
            if (mi.GetParameters().Length == 2)
            {
                mi.Invoke(null, new object[] { oid, targetFileName });
            }
            else
            {
                mi.Invoke(null, new object[] { oid, targetFileName, modelName });
            }


        }



        #region 生成相关

        /// <summary>
        /// Progress Hashtable for each queued column key: State, Title, Max, RecordSetSum,
        /// RecordSetDill, CurrentID, SuccessCount, ErrorCount and, in bulk mode, sid.
        /// </summary>
        static Hashtable ColumnTypeHt = null;

        /// <summary>
        /// Key of the column being generated, in the form "type;id", or "type;id;parentID" in bulk
        /// mode.
        /// </summary>
        static string CurrentType = "";

        /// <summary>
        /// Queue of column keys still to generate; its head is the column the next request works
        /// on.
        /// </summary>
        static List<string> ColumnTypes = null;

        /// <summary>
        /// Keeps only the entries that parse as integers and rewrites them, so " 12, x,7" becomes
        /// "12,7" before it is placed into the SQL.
        /// </summary>
        static string SafeIdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string item in ids.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// Resets the shared state and builds the queue. It ends the response with State "nodata"
        /// when no requested column has records.
        /// </summary>
        void Init()
        {
            ColumnTypeHt = new Hashtable();
            ColumnTypes = new List<string>();
            DataTable dt = DbSession.Default.FromSql(ColumnTools.MENU_COLUMN_PERMISSION_0.GetNotNullOrEmpty(ColumnTools.MENU_COLUMN_PERMISSION) + " and a.id in(" + SafeIdList(IDS.TrimEnd(',')) + ")").ToDataTable();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Columns whose Count is zero are skipped, because they have nothing to
                    // generate.
                    int Count = (int)dr["Count"];
                    if (Count > 0)
                    {
                        string key = dr["Type"].ToString().ToLower() + ";" + dr["ID"].ToString();
                        Hashtable ht = new Hashtable();

                        #region 批量循环生成
                        // A column is kept only if it was requested. If its list lacks "1", the
                        // row's ParentID must be in the list, and sid limits records to it. If the
                        // list has "1", only the row with ParentID "1" is kept, with no sid limit.
                        if (isBulk)
                        {
                            //处理批量生成代码
                            string parentID = dr["ParentID"].ToString();
                            List<string> list = KeyValues[key] as List<string>;
                            if (list == null)
                            {
                                continue;
                            }
                            else
                            {
                                if (!list.Contains("1"))
                                {
                                    if (!list.Contains(parentID))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // The parent ID is padded to four digits ("3" becomes
                                        // "0003") and later matched against the records' sid with
                                        // LIKE.
                                        ht.Add("sid", parentID.PadLeft(4, '0'));
                                    }
                                }
                                else
                                {
                                    if (!parentID.Equals("1"))
                                    {
                                        continue;
                                    }
                                }
                            }
                            // The parent is appended so that one column under different parents
                            // gets separate keys, such as "news;12;3".
                            key = key + ";" + parentID;
                        }
                        #endregion

                        // CurrentID 0 makes the first batch start before the lowest record ID;
                        // RecordSetSum holds the column's total record count.
                        ht.Add("State", "generation");
                        ht.Add("Title", dr["Title"].ToString());
                        ht.Add("Max", dr["Max"]);
                        ht.Add("RecordSetSum", Count);
                        ht.Add("RecordSetDill", 0);
                        ht.Add("CurrentID", 0);
                        ht.Add("SuccessCount", 0);
                        ht.Add("ErrorCount", 0);
                        ColumnTypeHt.Add(key, ht);
                        ColumnTypes.Add(key);
                    }
                }
                #region //地图
                // Site maps are rebuilt unless the app setting IsCreateSiteMapHtml is exactly
                // "false". Errors are logged so that generation continues.
                bool isCreateSiteMapHtml = !(NewTools.GetAppWebConfig("IsCreateSiteMapHtml").Equals("false"));
                if (isCreateSiteMapHtml)
                {
                    try
                    {
                        IXTEZO.Web.Tools.CreateHTML.CreateSiteMapHtml();
                        IXTEZO.Web.Tools.CreateHTML.CreateSiteMapXML();
                        Mobile.CreateHTML.CreateSiteMapHtml();
                        Mobile.CreateHTML.CreateSiteMapXML();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
                #endregion
            }

            // Write ends the response, so Page_Load does not go on for an empty queue.
            if (ColumnTypes.Count == 0)
            {
                Hashtable ht = new Hashtable();
                ht.Add("State", "nodata");
                Write(ht);
            }
            else
            {
                // Micro pages are regenerated only for runs with more than two queued columns or
                // more than two bulk keys.
                if (ColumnTypes.Count > 2 || KeyValues.Keys.Count > 2)
                {
                    //微页面
                    dt = DbSession.Default.From<tbWeiPage>()
                                   .Where(tbWeiPage._.Enable == true)
                                   .ToDataTable();

                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            try
                            {
                                // A qrcode value of "mc" turns off the added QR code.
                                bool IsAddRecQrcode = !dr["qrcode"].ToString().ToLower().Equals("mc");
                                string url = dr["URL"].ToString();
                                // Only the last path segment without ".html" is passed, so
                                // "/Mobile/WeiPage/about.html" becomes "about".
                                int lastXG = url.LastIndexOf('/');
                                if (lastXG > 0)
                                {
                                    url = url.Substring(lastXG + 1);
                                }
                                url = url.Replace(".html", string.Empty);

                                IXTEZO.Web.Mobile.CreateHTML.CreateWeiPageHTML((int)dr["ID"], url, IsAddRecQrcode);
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the head column is done. The head equals CurrentType, so removing it lets
        /// the next request start on the following column. With an empty queue it writes State
        /// "complete" and ends the response.
        /// </summary>
        void Next()
        {
            if (ColumnTypes.Count > 0)
            {
                CurrentType = ColumnTypes[0];
                ColumnTypes.RemoveAt(0);
            }
            else
            {
                Hashtable ht = new Hashtable();
                ht.Add("State", "complete");

                Write(ht);
            }
        }

        /// <summary>
        /// Response.End stops the request, so no code after a Write call runs.
        /// </summary>
        void Write(object obj)
        {
            Context.Response.Write(JsonConvert.SerializeObject(obj));
            Context.Response.Flush();
            Context.Response.End();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // && binds tighter than ||: Init runs on an explicit "true" or when no run has
                // started since the application started.
                if (!string.IsNullOrEmpty(CheckOneLoad) && CheckOneLoad.Equals("true") || ColumnTypeHt == null)
                {
                    Init();
                }

                if (ColumnTypes.Count == 0)
                {
                    Hashtable ht = new Hashtable();
                    ht.Add("State", "complete");

                    Write(ht);
                }
                else
                {
                    // The head is read but not removed; Next removes it once the column is
                    // finished.
                    CurrentType = ColumnTypes[0];
                    CreateALLWriteHtml(CurrentType);
                }
            }
        }

        /// <summary>
        /// Processes one batch of the given column key, stores the counters back and writes the
        /// column's progress Hashtable as JSON.
        /// </summary>
        void CreateALLWriteHtml(string columnType_)
        {
            if (string.IsNullOrEmpty(columnType_))
            {
                //用户没生成完就关闭了页面如何处理
                Next();
            }

            Hashtable ht = ColumnTypeHt[columnType_] as Hashtable;
            int CurrentID = (int)ht["CurrentID"];
            int SuccessCount = (int)ht["SuccessCount"];
            int ErrorCount = (int)ht["ErrorCount"];
            int RecordSetDill = (int)ht["RecordSetDill"];//已经执行
            string sid = ht["sid"] as string;
            int maxId = (int)ht["Max"];

            string[] keys = columnType_.Split(';');
            API.ColumnType _type = NVTools.Tools.GetColumnType(keys[0]);
            // Paging is by ID, not by offset. With SelectCount 10 and CurrentID 40, the next ten
            // enabled rows with ID above 40 are read.
            string SQL = string.Format("select top {0} * from vw_{1} where Enable=1 and ID > {2} order by id asc", SelectCount, _type, CurrentID);
            if (!string.IsNullOrEmpty(sid))
            {
                SQL = string.Format("select top {0} * from vw_{1} where Enable=1 and ID > {2} and sid like'%{3}%' order by id asc", SelectCount, _type, CurrentID, sid);
            }
            #region 生成Html
            using (DataTable dt = DbSession.Default.FromSql(SQL).ToDataTable())
            {

                if (dt.Rows.Count > 0)
                {
                    int oid = 0;

                    string url = string.Empty;
                    string[] ss = null;
                    foreach (DataRowView drv in dt.DefaultView)
                    {
                        // CurrentID moves forward for every row, including rows that are skipped
                        // because they have a URL, so the next batch resumes after the last row
                        // read.
                        CurrentID = (int)drv["ID"];

                        // Only rows with an empty URL are rendered, and only those count toward
                        // RecordSetDill.
                        if (string.IsNullOrEmpty(drv["URL"].ToString()))
                        {
                            //只生成动态页
                            oid = int.Parse(drv["ID"].ToString());
                            url = drv["PageURL"].ToString();
                            ss = StringUtls.Split(url, "/");
                            if (ss != null && ss.Length > 2)
                            {
                                try
                                {
                                    // The last path segment of PageURL becomes the output file
                                    // name; a path that splits into two parts or fewer counts as
                                    // an error.
                                    string targetFileName = ss[ss.Length - 1].ToString();
                                    // TuWen columns use the mobile model "model1". A record counts
                                    // as a success only if both the mobile page and the PC page
                                    // are created without an exception.
                                    CreateMobileHtml(_type, oid, targetFileName, _type == API.ColumnType.TuWen ? "model1" : string.Empty);
                                    CreatePCHtml(_type, oid, targetFileName);

                                    SuccessCount++;
                                }
                                catch (Exception ex)
                                {
                                    Log.Info("columnType：" + _type + " _ oid：" + oid + " Title：" + drv["Title"] + " targetFileName：" + ss[2]);
                                    Log.Error(ex);
                                    ErrorCount++;
                                    // The failed record is counted, as a record without a file
                                    // name is below, and the batch goes on.
                                }
                            }
                            else
                            {
                                ErrorCount++;
                            }
                            RecordSetDill++;
                        }
                    }
                    ht["RecordSetDill"] = RecordSetDill;
                    ht["CurrentID"] = CurrentID;
                    ht["SuccessCount"] = SuccessCount;
                    ht["ErrorCount"] = ErrorCount;
                    // CurrentType holds the same key as columnType_ here, because Page_Load set it
                    // before the call.
                    ColumnTypeHt[CurrentType] = ht;

                    // The column is done once the last ID read reaches its Max; this batch's
                    // progress is still written afterwards.
                    if (CurrentID >= maxId)
                    {
                        Next();
                    }

                    Write(ht);
                }
                else
                {
                    // No rows remain past CurrentID, so the column is finished even if Max was
                    // never reached.
                    Next();
                    Write(ht);
                }
            }
            #endregion
        }
        #endregion



        #region IXTEZOPage继承实现

        protected override string ItemName
        {
            get
            {
                return "一键生成静态页";
            }
        }

        protected override string TableName
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        protected override string PermissionId
        {
            // Permissions are looked up under the page name OneKeyHTML.aspx, one entry per
            // permission kind.
            get { return InItPermissionIDS("OneKeyHTML.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("OneKeyHTML.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("OneKeyHTML.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("OneKeyHTML.aspx", "insertpermission"); }
        }
        #endregion
    }
}
