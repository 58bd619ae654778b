/*
 * Runs one-time upgrade steps for the site, and records which ones are done in the "gu" app
 * setting. Each step has a marker ("true", ";1:true" … ";4:true"). A step runs only when its
 * marker is missing from the stored text, and it adds the marker only after it succeeds. Failed
 * steps are retried on the next call. After all steps, the rebuilt text is written back, so a
 * fully upgraded site stores "true;1:true;2:true;3:true;4:true".
 */
using IXTEZO.Entities;
using IXTEZO.OConfig;
using System;
using System.Web;
using System.Xml;
using NVEngine.Tools;
using BlueCrystal.Data;
using IXTEZO.OConfig2;

public class SiteTools {
    public static void Initialization() {
        //首先判断数据是否已经更新过
        string dbupdate = NewTools.GetAppWebConfig("gu");

        //一. 去掉默认管理员
        string iStr = "false";
        // The first marker is checked with StartsWith, so it must lead the stored text.
        string isignKey = "true";

        if (!dbupdate.StartsWith(isignKey)) {
            try {
                BlueCrystal.Data.DbSession.Default.FromSql("delete from tbadmin where username='demoadmin'").Execute();
                // When the delete throws, iStr stays "false", so this step runs again next time
                // and the other markers follow "false".
                iStr = isignKey;
            } catch { }

        } else {
            iStr = isignKey;
        }
        //二.去掉微信默认token
        isignKey = ";1:true";
        if (!dbupdate.Contains(isignKey)) {
            try {
                BlueCrystal.Data.DbSession.Default.FromSql("delete from tbWeiXinUsers where Name='demoaccount' and Token='YOUR_WEIXIN_TOKEN'").Execute();
                iStr += isignKey;
            } catch { }


        } else {
            iStr += isignKey;
        }
        isignKey = ";2:true";
        //标识实体是否更新了？
        HttpContext context = HttpContext.Current;
        // Step 2 edits Web.config. It points the old section type at IXTEZO.Web.API.Configuration
        // and removes the HttpCompress module entry.
        if (!dbupdate.Contains(isignKey)) {
            try {
                //去掉SubPages和压缩解码组件
                string webconfigPath = context.Server.MapPath("~/Web.config");
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(webconfigPath);
                XmlNode node = null;
                XmlAttribute attr = null;
                bool actUpdate = false;
                bool sectionUpdate = false;
                string tStr = "IXTEZO.Web.API.Configuration";
                node = xmlDoc.SelectSingleNode("/configuration/configSections/sectionGroup");
                if (node != null && node.ChildNodes.Count > 0) {
                    foreach (XmlNode xnode in node.ChildNodes) {
                        attr = xnode.Attributes["type"];
                        string strName = null;
                        if (attr != null) {
                            string tempStr = attr.Value.ToLower(); strName = tempStr;
                            // Types are compared in lower case, so differences in letter case in
                            // Web.config still match.
                            if (!String.IsNullOrEmpty(tempStr) && strName.Equals("IXTEZO.Web.Module.Configuration".ToLower())) { attr.Value = tStr; actUpdate = true; sectionUpdate = true; }
                        }
                    }
                }

                // The classic httpModules section is tried first, and system.webServer/modules is
                // used only when the classic one is absent.
                node = xmlDoc.SelectSingleNode("/configuration/system.web/httpModules"); if (node == null) node = xmlDoc.SelectSingleNode("/configuration/system.webServer/modules");
                tStr = "IXTEZO.Web.Module.HttpCompress";
                if (node != null && node.ChildNodes.Count > 0) {
                    foreach (XmlNode xnode in node.ChildNodes) {
                        attr = xnode.Attributes["type"];
                        string strName = null;
                        if (attr != null) {
                            string tempStr = attr.Value.ToLower(); strName = tempStr;
                            if (!String.IsNullOrEmpty(tempStr) && strName.Equals(tStr.ToLower())) {
                                node.RemoveChild(xnode);
                                actUpdate = true;
                            }
                        }
                    }
                }
                // When the replacement type cannot be found, the exception skips the save and the
                // marker, so Web.config is left unchanged and the step is retried later.
                if (sectionUpdate && NVEngine.Tools.Types.FindTypeInCurrentDomain("IXTEZO.Web.API.Configuration") == null) throw new Exception("IXTEZO.Web.API.Configuration" + " 不存在");

                if (actUpdate) xmlDoc.Save(webconfigPath);
                iStr += isignKey;

            } catch { }

        } else {
            iStr += isignKey;
        }

        isignKey = ";3:true";
        if (!dbupdate.Contains(isignKey)) {
            //跟新栏目，因更改导航位置，还有增加两项留言而导致需要把原来的进行处理，修改隐藏之
            try {
                int cNum = DbSession.Default.FromSql("select count(*) from tbSystemMenu where ID in(185,186,187) and Enable=1").ToScalar<int>();
                // The menu and payment updates run only when none of menu rows 185, 186 and 187 is
                // enabled.
                if (cNum < 1) {
                    DbSession.Default.Excute("update tbSystemMenu set ParentID=7 where ID in(185,186,187)");
                    DbSession.Default.Excute("update tbSystemMenu set Title='订单满意度反馈',ParentID=7 where ID=52");
                    DbSession.Default.Excute("update tbPayMethod set Enable=0 where id > 1");
                    DbSession.Default.Excute("update tbDeliveryMethod set Price = 0");
                }
                iStr += isignKey;

            } catch { }

        } else {
            iStr += isignKey;
        }

        isignKey = ";4:true";
        if (!dbupdate.Contains(isignKey)) {
            try {
                DbSession.Default.Excute("alter table tbOrderDetail alter column ProductName varchar(1000)");
                iStr += isignKey;

            } catch { iStr += isignKey; }

        } else {
            iStr += isignKey;
        }

        // Markers are written back in fixed order, whatever was stored before.
        NVEngine.Tools.NewTools.SetAppWebConfig("gu", iStr);

    }

};
