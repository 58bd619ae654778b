/*
 * Admin page whose load first deletes a configured set of generated static HTML files and then
 * clears cached data. When the ClearCacheMode setting is "web.config", it loads and re-saves
 * Web.config. ASP.NET watches that file and restarts the application when it changes. If the
 * re-save throws, it falls back to DelCache; for any other mode it calls DelCache directly.
 * DelCache nulls many OCache members and clears template state. It also empties HttpRuntime.Cache
 * and, through reflection, the runtime's internal cache tables, then prunes old files from
 * App_Data.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using IXTEZO;
using IXTEZO.Entities;
using NVEngine;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	///删除静态页
	/// </summary>
	public class del_html : IXTEZO.Web.UI.AdminPage
	{
		protected override string PermissionId{get{return "ixtezo";}}
		protected override string DelPermissionId{get{return "ixtezo";}}
		protected override string UpdatePermissionId{get{return "ixtezo";}}
		protected override string InsertPermissionId{get{return "ixtezo";}}
		
		protected override string ItemName{get{return "删除静态页缓存";}}
		protected override string TableName{get{return IXTEZO.Entities.tbAdColumn.Table;}}
		
		protected void Page_Load(object sender, EventArgs e)
		{
			DelHtmls();
			
			string ClearCacheMode= NVEngine.Tools.NewTools.GetAppWebConfig("ClearCacheMode");
			if(ClearCacheMode.Equals("web.config"))
			{
				try
				{
					// Loading and saving without changes still rewrites the file and updates its
					// timestamp, which is what triggers the application restart. Any failure, such
					// as missing write permission, drops to the catch, which clears caches
					// in-process instead.
					string filepath=Server.MapPath("~/Web.config");
					System.Xml.XmlDocument xml=new System.Xml.XmlDocument();
					xml.Load(filepath);
					xml.Save(filepath);
				}
				catch
				{
					DelCache();
				}
			}
			else
			{
				DelCache();
			}
		}
		protected virtual void DelHtmls()
		{
			// The setting is a "||"-separated list of site-relative paths. If it is empty or
			// missing, a built-in list of index pages is used; the literal "none" turns deletion
			// off entirely.
			string a = IXTEZO.ComUtls.GetAppWebConfig("delhtmls");
			
			if (string.IsNullOrEmpty(a))
			{
				a = "/product/index.html||/index.html||/help/index.html||/agent/index.html||/project/index.html||/mobile/index.html||/mobile/MAgent/index.html||/mobile/MArticle/index.html||/mobile/MHelp/index.html||/mobile/MProduct/index.html||/mobile/MProject/index.html";
			}
			if ("none".Equals(a))
			{
				a = string.Empty;
			}
			if (!string.IsNullOrEmpty(a))
			{
				// For example, "/index.html||/help/index.html" gives two paths, and each is mapped
				// to a physical file with Server.MapPath.
				string[] dels = IXTEZO.Utls.StringUtls.Split(a, "||");
				foreach (string tmpdel in dels)
				{
					// Each delete is wrapped on its own, so a missing or locked file does not stop
					// the remaining deletions.
					try
					{
						IXTEZO.Utls.IOUtls.Delete(Server.MapPath(tmpdel), IXTEZO.Utls.IOUtls.FsoMethod.File);
					}
					catch
					{
					}
				}
			}
		}
		private void DelCache()
		{
			// One try wraps every step with an empty catch, so an exception at any point silently
			// skips all later steps, including the App_Data cleanup.
			try
			{
				IXTEZO.OCache.VideoColumnTree = null;
				IXTEZO.OCache.VideoColumn = null;
				IXTEZO.OCache.UserGroupPermissionTree = null;
				IXTEZO.OCache.UserGroup = null;
				IXTEZO.OCache.UserEmailUnBookColumn = null;
				IXTEZO.OCache.UserEmailColumn = null;
				IXTEZO.OCache.UserCache.FavoriteColumns = null;
				IXTEZO.OCache.TagColumn = null;
				IXTEZO.OCache.SitePageColumnTree = null;
				IXTEZO.OCache.SitePageColumn = null;
				IXTEZO.OCache.SiteMapColumnTree = null;
				IXTEZO.OCache.SiteMapColumn = null;
				IXTEZO.OCache.ProjectColumnTree = null;
				IXTEZO.OCache.ProjectAttributeValueTree = null;
				IXTEZO.OCache.ProjectAttributeTree = null;
				IXTEZO.OCache.ProductCommandColumnTree = null;
				IXTEZO.OCache.ProductColumnTree = null;
				IXTEZO.OCache.ProductColumnOrderIDTree = null;
				IXTEZO.OCache.ProductAttributeValueTree = null;
				IXTEZO.OCache.ProductAttributeTree = null;
				IXTEZO.OCache.PositionColumn = null;
				IXTEZO.OCache.PaymentStates = null;
				IXTEZO.OCache.PaymentMethods = null;
				IXTEZO.OCache.OrderStates = null;
				IXTEZO.OCache.NewsColumnTree = null;
				IXTEZO.OCache.KeywordColumnTree = null;
				IXTEZO.OCache.KeywordColumn = null;
				IXTEZO.OCache.JobColumn = null;
				IXTEZO.OCache.IndustryColumn = null;
				IXTEZO.OCache.IMGroups = null;
				IXTEZO.OCache.IM = null;
				IXTEZO.OCache.HelpColumn = null;
				IXTEZO.OCache.HeaderKeywords = null;
				IXTEZO.OCache.FriendLinkColumn = null;
				IXTEZO.OCache.EndingColumns = null;
				IXTEZO.OCache.EmailTrafficColumnTree = null;
				IXTEZO.OCache.EmailTrafficColumn = null;
				IXTEZO.OCache.EduColumn = null;
				IXTEZO.OCache.DownloadColumnTree = null;
				IXTEZO.OCache.DownloadColumnOrderIDTree = null;
				IXTEZO.OCache.DownloadAttributeValueTree = null;
				IXTEZO.OCache.DownloadAttributeTree = null;
				IXTEZO.OCache.DeliveryStates = null;
				IXTEZO.OCache.DeliveryMethods = null;
				IXTEZO.OCache.CartValue = null;
				IXTEZO.OCache.CartColumn = null;
				IXTEZO.OCache.AgentColumn = null;
				IXTEZO.OCache.AgentApplyColumn = null;
				IXTEZO.OCache.AdColumnTree = null;
				NVTools.NTools.ShowedFields = null;
				//清除模版缓存
				NVEngine.NVTempHelp.ClearVelocityContextSet();
				
				//默认Model
				NVEngine.NVTempHelp.ClearCache();
				IXTEZO.OConfig2.SMTP.ResetHeaderFooter();
				//清除详细页模版
				NVTools.NTools.Clear();
				NVTools.NTools.DetailedPageTemp = "";
				
				
				//清理asp.net的缓存
				List<string> items = new List<string>();
				// Keys are copied into a list first and removed in a second loop, so the cache is
				// not changed while it is being enumerated.
				System.Collections.IDictionaryEnumerator CacheEnum = System.Web.HttpRuntime.Cache.GetEnumerator();
				while (CacheEnum.MoveNext())
				{
					items.Add(CacheEnum.Key.ToString());
				}
				for (int i = 0; i < items.Count; i++)
				{
					System.Web.HttpRuntime.Cache.Remove(items[i]);
				}
				// This reads the non-public static CacheInternal property of HttpRuntime, then its
				// "_caches" field, and clears each element's "_entries" table. These member names
				// belong to the runtime's internal layout. If any is absent, the helpers below
				// throw and the outer catch ends DelCache.
				object cacheObj = GetPropertyValue(typeof(System.Web.HttpRuntime), "CacheInternal") as System.Collections.IEnumerable;
				System.Collections.IEnumerable caches_ = GetFieldValue(cacheObj, "_caches") as System.Collections.IEnumerable;
				foreach (object cacheItem in caches_)
				{
					ClearCacheInternal(cacheItem);
				}
				
				//删除临时文件
				string path = Server.MapPath("~/App_Data/");
				// The folder is created if needed so that GetFiles does not throw on a missing
				// directory.
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
				string[] filenames = System.IO.Directory.GetFiles(path);
				System.IO.FileInfo fi = null;
				
				DateTime datetime_now = DateTime.Now;
				// The cutoff is four days before now. Run at noon on the 10th, a file last written
				// at 11:59 on the 6th is deleted, and one written at 12:01 on the 6th is kept.
				// GetFiles returns only top-level files, so subfolders are untouched.
				DateTime datetime_fordel = datetime_now.AddDays(0-4);
				foreach(string f in filenames)
				{
					fi = new System.IO.FileInfo(f);
					if(fi.LastWriteTime < datetime_fordel)
					{
						try
						{
							fi.Delete();
						}
						catch{}
					}
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Scans public and non-public, static and instance properties for an exact name match and
		/// reads the first match with a null target. That works only for static properties; an
		/// instance property makes GetValue throw. No match throws an Exception carrying the name.
		/// </summary>
		public static object GetPropertyValue(Type type, string propertyName)
		{
			foreach (System.Reflection.PropertyInfo pi in type.GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
			{
				if (pi.Name == propertyName)
				{
					return pi.GetValue(null, new object[] { });
				}
			}
			throw new Exception("无法找到属性：" + propertyName);
		}
		/// <summary>
		/// Same lookup for fields, on the runtime type of obj, reading the value from obj itself. A
		/// null obj fails at GetType, and no match throws.
		/// </summary>
		public static object GetFieldValue(object obj, string fieldName)
		{
			Type type = obj.GetType();
			foreach (System.Reflection.FieldInfo fi in type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
			{
				if (fi.Name == fieldName)
				{
					return fi.GetValue(obj);
				}
			}
			throw new Exception("无法找到字段：" + fieldName);
		}
		private static void ClearCacheInternal(object cacheSingle)
		{
			// The "as" cast yields null if _entries is not a Hashtable, and Clear then throws;
			// that exception reaches the catch in DelCache.
			System.Collections.Hashtable entries = GetFieldValue(cacheSingle, "_entries") as System.Collections.Hashtable;
			entries.Clear();
		}
	}
}
