/*
 * Runs a batch that makes mobile thumbnails for the photos of selected column types, one request
 * per step, and for product and project also regenerates their mobile pages. Init reads the
 * requested column ids and any size overrides, then fills the static ColumnTypes queue and the
 * ColumnTypeHt progress table. Because both are static, they carry the batch from one request to
 * the next and are shared by every request in the application. Each first load handles the type at
 * the head of the queue: ImgCompress processes up to SelectCount rows after the last handled ID,
 * stores the new progress and writes it as JSON. The State value in that JSON is "generation",
 * "complete" or "nodata".
 */
using System;
using System.Data;
using System.IO;
using IXTEZO;
using IXTEZO.Mobile;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.UI;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using IXTEZO.Entities;
using BlueCrystal.Data;
using System.Collections;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection;
using IXTEZO.Web.API;


namespace IXTEZO.Web.Manager
{
    /// <summary>
    ///     批量生成手机版图片.
    /// </summary>
    public class MobileBatchImg_exporting : AdminPageSet, IRequiresSessionState
    {
        /// <summary>
        /// Typed accessors that only cast what Context already holds for the profile and the
        /// application object.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }
        /// <summary>
        ///     权限id.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        ///     删除权限id.
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        ///     修改权限id.
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        ///     添加权限id.
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        ///     模块名.
        /// </summary>
        protected override string ItemName
        {
            get { return "按新闻栏目批量生成静态页"; }
        }

        /// <summary>
        ///     表名.
        /// </summary>
        protected override string TableName
        {
            get { return "tbNews"; }
        }

        /// <summary>
        /// Null until IDS is first read; from then on it holds the cleaned id list for the rest of
        /// the request.
        /// </summary>
        private string IDS_cache;

        /// <summary>
        /// Static, so it outlives the request. It maps each ColumnType to its progress Hashtable,
        /// keyed State, Title, Max, RecordSetSum, RecordSetDill, CurrentID, SuccessCount,
        /// ErrorCount and arr. All requests share it until Init replaces it.
        /// </summary>
        private static System.Collections.Hashtable ColumnTypeHt = null;
        /// <summary>
        /// Static type being processed; Page_Load sets it to the head of ColumnTypes before each
        /// call to ImgCompress.
        /// </summary>
        private static ColumnType CurrentType = ColumnType.news;
        /// <summary>
        /// Static queue of the column types still to process, in the row order of Init's query;
        /// Next removes entries from its front.
        /// </summary>
        private static List<ColumnType> ColumnTypes = null;
        /// <summary>
        /// The query value "true" forces Init to rebuild the batch state; otherwise Init runs only
        /// while ColumnTypeHt is still null.
        /// </summary>
        string CheckOneLoad
        {
            get
            {
                return QS("checkOneLoad");
            }
        }
        /// <summary>
        /// -1 marks SelectCount as not read yet in this request.
        /// </summary>
        private int SelectCount_cache = -1;

        public string IDS
        {
            get
            {
                if (IDS_cache == null)
                {
                    IDS_cache = QS("ids");
                    // Semicolons and quotes are stripped and commas trimmed, then only digits
                    // separated by single commas are kept. "'7',9," becomes "7,9" and "3;5"
                    // becomes "35". Anything else, such as "1,,2" or "a", becomes "0".
                    IDS_cache = IDS_cache.Replace(";", "").Replace("'", "").Trim(',');
                    if (!Regex.IsMatch(IDS_cache, @"^\d+(,\d+)*$")) IDS_cache = "0";
                }
                return IDS_cache;
            }
        }

        public int SelectCount
        {
            get
            {
                if(SelectCount_cache==-1)
                {
                    // Rows fetched per request; 10 is passed to ComUtls.ParseInt as the fallback.
                    SelectCount_cache = ComUtls.ParseInt(QS("SelectCount"), 10);
                }
                return SelectCount_cache;
            }
        }

        /// <summary>
        /// Per-page cache of reflected methods keyed by type name plus method name. ASP.NET creates
        /// a new page object for each request, so the cache only saves lookups within one request.
        /// </summary>
        protected Hashtable MehHT = new Hashtable();

        /// <summary>
        /// Class whose static Create...Html methods CreateMobileHtml finds and invokes by
        /// reflection.
        /// </summary>
        protected Type MobileCreateType = typeof(IXTEZO.Web.Mobile.CreateHTML);
        /// <summary>
        ///     Load事件.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only a first load runs a batch step; a postback does nothing here.
            if (!IsPostBack)
            {
                // With checkOneLoad=true, or on the first request after start-up, Init rebuilds
                // the static queue. Otherwise this step continues from the progress stored by
                // earlier requests.
                if (!string.IsNullOrEmpty(CheckOneLoad) && CheckOneLoad.Equals("true")||ColumnTypeHt==null)
                {
                    Init();
                }
                // Init writes "nodata" itself when no column has records, so this branch reports a
                // queue that earlier requests have used up.
                if (ColumnTypes.Count==0)
                {
                    System.Collections.Hashtable healthIntegration1 = new System.Collections.Hashtable();
                    healthIntegration1.Add("State", "complete");
                    Write(healthIntegration1);
                    return;
                }
                // The head of the queue is processed but stays in the queue; only Next removes it,
                // once the type is finished.
                CurrentType = ColumnTypes[0];



                ImgCompress(CurrentType);

                
            }
        }

        protected void CreateMobileHtml(ColumnType type,int oid,string targetFileName,string modelName)
        {
            // The method is looked up by name on CreateHTML, whatever its case: for product
            // "CreateproductHtml" finds CreateProductHtml. It is invoked with a null target, so it must be static.
            string mehName = "Create" + type.ToString() + "Html";
            // The cache key joins the type name and the method name. A lookup that finds nothing
            // is stored as null, and because of the null check it is tried again on the next call.
            string mehKey = MobileCreateType.ToString() + mehName;
            MethodInfo funObj = MehHT[mehKey] as MethodInfo;
            if (funObj == null)
            {
                funObj = MobileCreateType.GetMethod(mehName, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                if(!MehHT.ContainsKey(mehKey))
                {
                   MehHT.Add(mehKey, funObj);
                }
            }
            // If no method matched, funObj is null and GetParameters throws. ImgCompress catches
            // that exception and counts it as an error for the row.
            System.Reflection.ParameterInfo[] arr = funObj.GetParameters();
            // A method with two parameters gets (oid, targetFileName); any other count gets
            // modelName as a third argument. A method with yet another signature therefore makes
            // Invoke throw.
            if (arr.Length ==2)
            {
                funObj.Invoke(null, new object[] { oid, targetFileName });
            }
            else
            {
                funObj.Invoke(null, new object[] { oid, targetFileName, modelName });
            }
        }

        /// <summary>
        /// Builds the batch state in two steps. It first applies any size overrides from the
        /// "other" query value to MobileConfig, then loads the selected columns that have records
        /// and queues one progress entry per type.
        /// </summary>
        void Init()
        {
            string content = QS("other");
            // "other" is a comma list such as "product_120x90;300x200,news_100x80". The part
            // before '_' names a type, and each 'x' pair after it is a width and a height. An
            // empty value or "false" skips the overrides.
            if (!string.IsNullOrEmpty(content) && !content.Equals("false"))
            {
                string[] strCount = content.Trim(',').Split(',');
                int count = 0;
                string mKey = string.Empty;
                List<int> arrSize = null;
                foreach (var item in strCount)
                {
                    count = item.IndexOf("_");
                    mKey = count > 0 ? item.Substring(0, count) : item;
                    // An item without '_', or with '_' as its first character, carries no sizes
                    // and is ignored.
                    if (count > 0)//每个类型下第一个图片尺寸
                    {
                        arrSize = new List<int>();
                        string[] temp = item.Substring(count + 1).Split(';');
                        if (temp != null && temp.Length > 0)
                        {
                            foreach (var size in temp)
                            {
                                string[] subsize = size.Split('x');
                                // Entries that do not split into exactly two parts at 'x' are
                                // skipped. Each accepted entry adds its width and then its height,
                                // with 130 as ComUtls.ParseInt's fallback.
                                if (subsize != null && subsize.Length == 2)
                                {
                                    arrSize.Add(ComUtls.ParseInt(subsize[0], 130));
                                    arrSize.Add(ComUtls.ParseInt(subsize[1], 130));
                                }
                            }
                        }
                        if (arrSize.Count > 0)
                        {
                            // product and project need exactly two pairs (list size, then detail
                            // size); news, help and agent need exactly one. Other counts or keys
                            // leave MobileConfig unchanged. With the example above, the product
                            // list size becomes 120x90, the product detail size 300x200 and the
                            // news list size 100x80.
                            switch (mKey)
                            {
                                case "product":
                                    if (arrSize.Count == 4)
                                    {
                                        int productItemThumbW =arrSize[0];
                                        MobileConfig.MProductListW = productItemThumbW.ToString();
                                        int productItemThumbH = arrSize[1];                                       
                                        MobileConfig.MProductListH = productItemThumbH.ToString();

                                        int productDetailThumbW = arrSize[2];
                                        MobileConfig.MProductDetailW = productDetailThumbW.ToString();
                                        int productDetailThumbH = arrSize[3];                                        
                                        MobileConfig.MProductDetailH = productDetailThumbH.ToString();
                                        
                                    }
                                    break;
                                case "project":
                                    if (arrSize.Count == 4)
                                    {
                                        int projectItemThumbW = arrSize[0];
                                        MobileConfig.MProjectListW = projectItemThumbW.ToString();
                                        int projectItemThumbH = arrSize[1];
                                        MobileConfig.MProjectListH = projectItemThumbH.ToString();

                                        int projectDetailThumbW = arrSize[2];
                                        MobileConfig.MProjectDetailW = projectDetailThumbW.ToString();
                                        int projectDetailThumbH = arrSize[3];
                                        MobileConfig.MProjectDetailH = projectDetailThumbH.ToString();
                                    }
                                    break;
                                case "news":
                                    if (arrSize.Count == 2)
                                    {
                                        int newsItemThumbW = arrSize[0];
                                        MobileConfig.MNewsListW = newsItemThumbW.ToString();
                                        int newsItemThumbH = arrSize[1];
                                        MobileConfig.MNewsListH = newsItemThumbH.ToString();
                                    }
                                    break;
                                case "help":
                                    if (arrSize.Count == 2)
                                    {
                                        int helpItemThumbW = arrSize[0];
                                        MobileConfig.MHelpListW = helpItemThumbW.ToString();
                                        int helpItemThumbH = arrSize[1];
                                        MobileConfig.MHelpListH = helpItemThumbH.ToString();
                                    }
                                    break;
                                case "agent":
                                    if (arrSize.Count == 2)
                                    {
                                        int agentItemThumbW = arrSize[0];
                                        MobileConfig.MAgentListW = agentItemThumbW.ToString();
                                        int agentItemThumbH = arrSize[1];
                                        MobileConfig.MAgentListH = agentItemThumbH.ToString();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            // The static state is replaced, not merged, so a rebuild drops the progress of any
            // batch still under way.
            ColumnTypeHt = new System.Collections.Hashtable();
            ColumnTypes = new List<ColumnType>();
            // By this point IDS holds only digits and commas, or "0", before it is joined into the
            // IN list. Each result row describes one column, with its Type, Title, Max and record
            // Count.
            DataTable dt = DbSession.Default.FromSql("select * from (" + global::ColumnTools.MENU_COLUMN_PERMISSION + " and a.id in(" + IDS.TrimEnd(',') + ")) f2").ToDataTable();
            if (dt.Rows.Count > 0)
            {
                ColumnType type = ColumnType.unknown;
                int count =0;
                foreach (DataRow row in dt.Rows)
                {
                    count = (int)row["Count"];
                    // Columns without records are left out of the queue.
                    if (count>0)
                    {
                        // Type is lower-cased before Enum.Parse, so it must then match a
                        // ColumnType member name exactly, or Parse throws. A second row with the
                        // same type makes ColumnTypeHt.Add throw.
                        type = (ColumnType)Enum.Parse(typeof(ColumnType), row["Type"].ToString().ToLower());
                        System.Collections.Hashtable itemHt = new System.Collections.Hashtable();
                        // These keys form the progress record that ImgCompress reads and updates
                        // and that the caller receives as JSON. RecordSetDill counts handled rows
                        // and CurrentID is the last handled ID.
                        itemHt.Add("State", "generation");
                        itemHt.Add("Title", row["Title"].ToString());
                        itemHt.Add("Max", row["Max"]);
                        itemHt.Add("RecordSetSum", count);
                        itemHt.Add("RecordSetDill", 0);
                        itemHt.Add("CurrentID", 0);
                        itemHt.Add("SuccessCount", 0);
                        itemHt.Add("ErrorCount", 0);
                        int[] arr = null;
                        // arr holds the list width and height, plus the detail width and height
                        // for product and project. The fallbacks are 130 for list sizes and 180
                        // for detail sizes; other types get null.
                        switch (type)
                        {
                            case ColumnType.agent:
                                arr = new int[] { ComUtls.ParseInt(MobileConfig.MAgentListW,130), ComUtls.ParseInt(MobileConfig.MAgentListH, 130) };
                                break;
                            case ColumnType.help:
                                arr = new int[] { ComUtls.ParseInt(MobileConfig.MHelpListW, 130), ComUtls.ParseInt(MobileConfig.MHelpListH, 130) };
                                break;
                            case ColumnType.news:
                                arr = new int[] { ComUtls.ParseInt(MobileConfig.MNewsListW, 130), ComUtls.ParseInt(MobileConfig.MNewsListH, 130) };
                                break;
                            case ColumnType.product:
                                arr = new int[] { ComUtls.ParseInt(MobileConfig.MProductListW, 130), ComUtls.ParseInt(MobileConfig.MProductListH, 130), ComUtls.ParseInt(MobileConfig.MProductDetailW, 180), ComUtls.ParseInt(MobileConfig.MProductDetailH, 180) };
                                break;
                            case ColumnType.project:
                                arr = new int[] { ComUtls.ParseInt(MobileConfig.MProjectListW, 130), ComUtls.ParseInt(MobileConfig.MProjectListH, 130), ComUtls.ParseInt(MobileConfig.MProjectDetailW, 180), ComUtls.ParseInt(MobileConfig.MProjectDetailH, 180) };
                                break;
                            default:
                                break;
                        }
                        itemHt.Add("arr",arr);
                        ColumnTypeHt.Add(type, itemHt);
                        ColumnTypes.Add(type);
                    }
                    
                }
            }
            // No selected column has records, so "nodata" is written, which ends the response
            // before Page_Load goes on.
            if (ColumnTypes.Count==0)
            {
                System.Collections.Hashtable healthIntegration1 = new System.Collections.Hashtable();
                healthIntegration1.Add("State", "nodata");
                Write(healthIntegration1);
            }
        }

        /// <summary>
        /// Deletes the files directly inside path and leaves subfolders alone; a folder that does
        /// not exist is ignored.
        /// </summary>
        private void DelExistsDir(string path)
        {
            var filedir = new System.IO.DirectoryInfo(path);
            if (filedir.Exists)
            {
                foreach (var file in filedir.GetFiles())
                {
                    file.Delete();
                    
                }
            }
        }
        /// <summary>
        /// Handles one page of rows for columnType. It makes list thumbnails, makes detail
        /// thumbnails for the extra photos of product and project rows, and regenerates their
        /// pages. It then saves the progress and writes it to the caller.
        /// </summary>
        private void ImgCompress(ColumnType columnType)
        {
            System.Collections.Hashtable itemHt = ColumnTypeHt[columnType] as System.Collections.Hashtable;
            int count = (int)itemHt["RecordSetSum"];
            
            int currentID = (int)itemHt["CurrentID"];
            int successCount = (int)itemHt["SuccessCount"];
            int errorCount = (int)itemHt["ErrorCount"];
            int recordSetDill = (int)itemHt["RecordSetDill"];
            // Max comes from Init's query; once the last handled ID equals it, the type counts as
            // finished.
            int max = (int)itemHt["Max"];
            int[] tempArr = itemHt["arr"] as int[];
            //重置栏目高宽数据
            if (columnType == ColumnType.project ||columnType==ColumnType.product)
            {
                // Every column row of product and project gets the list size. This runs before the
                // rows are handled and on every request of the batch, not only the first.
                DbSession.Default.FromSql(string.Format("update tb{0}Column set Width={1},Height={2}",
                columnType, tempArr[0], tempArr[1])).Execute();
            }
            // Keyset paging: up to SelectCount rows that have a photo and an ID above the last
            // handled one, in ID order. With SelectCount 10 and CurrentID 40, the request takes
            // the next ten such IDs above 40. OtherPhotos is selected only for product and
            // project.
            var dt = DbSession.Default.FromSql(string.Format("select top {0} MobilePath,PhotoPath,PageURL,ID,Width,Height,ColumnID{3} from vw_{1} where PhotoPath!='' and ID > {2} order by id asc", this.SelectCount, columnType, currentID,
                (columnType == ColumnType.product||columnType==ColumnType.project) ? ",OtherPhotos" : string.Empty)).ToDataTable();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dt.Rows)
                {
                    string mobilePath = dataRow["MobilePath"].ToString();
                    string photoPath = dataRow["PhotoPath"].ToString();
                    // currentID moves forward before the row is worked on, so a row that fails is
                    // still skipped by the next page.
                    currentID = (int)dataRow["ID"];

                    try
                    {
                        string tempExt = ".jpg";
                        
                        // A row that already has a MobilePath, or whose source photo file is
                        // missing, gets no list thumbnail here.
                        if (string.IsNullOrEmpty(mobilePath))
                        {

                            var oldPhotoPath = Server.MapPath(photoPath);
                            var oldFileExists = File.Exists(oldPhotoPath);
                            if (oldFileExists)
                            {
                                int width = tempArr[0];
                                int height = tempArr[1];
                                bool isDillType = false;
                                string newPhotoPWidth = dataRow["Width"].ToString();
                                // A stored Width or Height that is neither empty nor "0" overrides
                                // the list size from tempArr. If either one is missing, isDillType
                                // is set.
                                if (!string.IsNullOrEmpty(newPhotoPWidth) && !newPhotoPWidth.Equals("0"))
                                {
                                    width = ComUtls.ParseInt(newPhotoPWidth, width);
                                }
                                else
                                {
                                    isDillType = true;
                                }
                                string newPhotoPHeight = dataRow["Height"].ToString();
                                if (!string.IsNullOrEmpty(newPhotoPHeight) && !newPhotoPHeight.Equals("0"))
                                {
                                    height = ComUtls.ParseInt(newPhotoPHeight, height);
                                }
                                else
                                {
                                    isDillType = true;
                                }

                                string newFileName;
                                if (isDillType)
                                {
                                    // Without both stored sizes, the file name uses the list size
                                    // from tempArr. With a list size of 130x130, photo "/up/a.jpg"
                                    // gives "/Mobile/up/a.jpg_130X130.jpg". For types other than
                                    // project and product, width and height are also written to
                                    // the row's column.
                                    newFileName = "/Mobile" + photoPath + "_" + tempArr[0] + "X" + tempArr[1] + tempExt;
                                    if (columnType != ColumnType.project && columnType != ColumnType.product)
                                    {
                                        //更新列表的缩略图宽高
                                        DbSession.Default.FromSql(string.Format("update tb{0}Column set Width={1},Height={2} WHERE ID={3}",
                                        columnType, width, height, dataRow["ColumnID"])).Execute();
                                    }
                                    
                                }
                                else
                                {
                                    // With both sizes stored, Width 200 and Height 150 give
                                    // "/Mobile/up/a.jpg_200X150.jpg".
                                    newFileName = "/Mobile" + photoPath + "_" + width + "X" + height + tempExt;
                                }
                                
                                var newPhotoPath = Server.MapPath(newFileName);
                                try
                                {
                                    // Backslashes become '/' so the folder part can be cut at the
                                    // last '/'; the folder is created before the thumbnail is
                                    // written.
                                    newPhotoPath = newPhotoPath.Replace('\\', '/');
                                    var fileDir = newPhotoPath.Substring(0, newPhotoPath.LastIndexOf('/'));
                                    if (!System.IO.Directory.Exists(fileDir))
                                    {
                                        System.IO.Directory.CreateDirectory(fileDir);
                                    }
                                    // Exceptions from making this thumbnail are caught and
                                    // ignored, so they reach neither the log nor ErrorCount.
                                    IXTEZO.Mobile.Config.ImageHelper.MakeSmallImage(oldPhotoPath, newPhotoPath, width, height);
                                }
                                catch (Exception)
                                {
                                }


                            }

                        }
                        if (columnType == ColumnType.product ||columnType==ColumnType.project)
                        {
                            string photoPath02 = dataRow["OtherPhotos"].ToString();
                            if (!string.IsNullOrEmpty(photoPath02))
                            {
                                // OtherPhotos is split with ComUtls.SplitByEnter. Each path whose
                                // file exists gets a detail-size thumbnail named like the list
                                // one; with a 300x200 detail size, "/up/b.jpg" gives
                                // "/Mobile/up/b.jpg_300X200.jpg". A photo that fails is logged and
                                // counted, and the remaining photos still run.
                                var photoPathArr = IXTEZO.ComUtls.SplitByEnter(photoPath02);
                                int width = tempArr[2];
                                int height = tempArr[3];
                                if (photoPathArr != null && photoPathArr.Length > 0)
                                {
                                    for (int i = 0; i < photoPathArr.Length; i++)
                                    {
                                        string ph = photoPathArr[i];
                                        if (!string.IsNullOrEmpty(ph))
                                        {
                                            ph = Server.MapPath(ph);
                                            try
                                            {
                                                if (File.Exists(ph))
                                                {
                                                    string imagePath = "/Mobile" + photoPathArr[i] + "_" + width + "X" + height + tempExt;
                                                    string realImagePath = Server.MapPath(imagePath);
                                                    realImagePath = realImagePath.Replace('\\', '/');
                                                    var fileDir = realImagePath.Substring(0, realImagePath.LastIndexOf('/'));
                                                    if (!System.IO.Directory.Exists(fileDir))
                                                    {
                                                        System.IO.Directory.CreateDirectory(fileDir);
                                                    }
                                                    IXTEZO.Mobile.Config.ImageHelper.MakeSmallImage(ph, realImagePath, width, height);
                                                }
                                            }
                                            catch (Exception errors)
                                            {
                                                Log.Error(errors);
                                                errorCount++;
                                            }

                                        }

                                    }
                                }

                            }
                        }
                        // One success is counted per row once its images are handled, even if some
                        // extra photos failed. A product or project row whose page is generated
                        // adds a second.
                        successCount++;
                        //单个生成静态页
                        if (columnType == ColumnType.product ||columnType==ColumnType.project)
                        {
                            string url = dataRow["PageURL"].ToString();
                            string[] arr = IXTEZO.Utls.StringUtls.Split(url
                                , "/");
                            // Only a PageURL that StringUtls.Split turns into exactly three parts
                            // is regenerated. Its third part is passed as the target file name,
                            // with "model1" as the model for products and an empty model for
                            // projects.
                            if (arr != null && arr.Length == 3)
                            {
                                try
                                {
                                    CreateMobileHtml(columnType, (int)dataRow["ID"], arr[2].ToString(), columnType == ColumnType.product ? "model1" : string.Empty);
                                    successCount++;
                                }
                                catch (Exception errors)
                                {
                                    Log.Error(errors);
                                    errorCount++;
                                }

                            }
                        }
                    }
                    catch (Exception exc) {
                        // Any other failure in a row is logged and counted, and the loop goes on
                        // with the next row.
                        Log.Error(exc);
                        errorCount++;
                    }
                    // RecordSetDill counts every fetched row, whether it failed or not.
                    recordSetDill++;
                }
                // Progress goes back into the static table so the next request continues after
                // CurrentID.
                itemHt["RecordSetDill"] = recordSetDill;
                itemHt["CurrentID"] = currentID;
                itemHt["SuccessCount"] = successCount;
                itemHt["ErrorCount"] = errorCount;
                // Stored under CurrentType, which Page_Load set to this same type just before
                // calling the method.
                ColumnTypeHt[CurrentType] = itemHt;
                //处理下一个类型
                if (currentID == max)
                {
                    // The type is finished and leaves the queue. Its progress is still written
                    // below, unless Next has already ended the response with "complete".
                    Next();
                }
                Write(itemHt);
            }
            else
            {
                // No rows remain above CurrentID, so the type is finished too.
                Next();
                Write(itemHt);
            }
            dt.Dispose();


        }
        /// <summary>
        /// Drops the head of the queue so that the next request starts on the following type. If
        /// the queue is already empty, it writes "complete", which ends the response.
        /// </summary>
        private void Next()
        {
            if (ColumnTypes.Count > 0)
            {
                CurrentType = ColumnTypes[0];
                ColumnTypes.RemoveAt(0);
                return;
            }
            System.Collections.Hashtable healthIntegration1 = new System.Collections.Hashtable();
            healthIntegration1.Add("State", "complete");
            Write(healthIntegration1);
            
        }
        /// <summary>
        /// 写入客户端
        /// </summary>
        /// <param name="obj"></param>
        private void Write(Object obj)
        {
            // Serializes obj with Json.NET, flushes it and calls Response.End. Response.End stops
            // the request, so code after a Write call does not run.
            this.Context.Response.Write(JsonConvert.SerializeObject(obj));
            this.Context.Response.Flush();
            this.Context.Response.End();
            
        }
    }
}
