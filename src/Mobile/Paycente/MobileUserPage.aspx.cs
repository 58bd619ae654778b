/*
 * Base page for mobile pay-center pages that need login: OnInit fills UserEnt through
 * IXTEZO.BLL.Mem.CheckPassport when IsLogin is true, and otherwise ends the request with a message
 * page offering login and registration. ShowMsgPage renders the mobile error.html template with a
 * button and optional action links, then ends the response; the ShowMsgBox overloads queue
 * JavaScript calls through AddScript instead. Derived pages opt into the login check by overriding
 * IsLogin.
 */
using System;
using System.Collections.Generic;
using System.Web;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OEnum.Common;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using NVEngine;
using NVEngine.Tools;
using NVTools;
using NVelocity;

namespace IXTEZO.Web.Mobile.Paycente
{
    public abstract partial class MobileUserPage : MUserPage
    {
        /// <summary>
        /// 当前会员实体
        /// </summary>
        protected tbUser UserEnt;

        /// <summary>
        /// Styles returns a new dictionary on each read, so callers may change it without touching
        /// other requests.
        /// </summary>
        public override bool AddScripts { get { return true; } }

        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string>(){
                { "skins","/Mobile/css/skins.css"},
                { "common","/Mobile/css/common.css"},
                { "paycenter","/Mobile/Css/paycenter.css"}};
            }
        }

        /// <summary>
        /// 显示消息通知，并到通知页面去
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="msgType"></param>
        protected void ShowMsgPage(string msg, MessageType msgType)
        {
                    // Uses a fixed button back to the mobile home page; the message type is passed
                    // on to the four-argument overload.
                    string btnTitle = "回到首页";
                    string btnHref = "/mobile/";
            int autoClose = GlobalConfig.CommonMessageDefaultDelay;
            ShowMsgPage(btnTitle,btnHref,msg,msgType);
        }

        /// <summary>
        /// 消息通知页面
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="msgType"></param>
        protected void ShowMsgPage(string btnTitle, string btnHref, string msg, MessageType msgType)
        {
            VelocityContext vc = new VelocityContext();
            vc.Put("isMobile", true);
            vc.Put("btnTitle", btnTitle);
            vc.Put("btnHref", btnHref);

            // A message may carry actions after "$$", separated by "||":
            // "Text$$<a..>A</a>||<a..>B</a>" shows "Text" with two action entries; without "$$"
            // the message is shown whole and no actions are set.
            string[] _msgs = StringUtls.Split(msg, "$$");
            if (_msgs != null && _msgs.Length > 1)
            {
                msg = _msgs[0];
                string[] _actions = StringUtls.Split(_msgs[1], "||");
                if (_actions != null && _actions.Length > 0)
                {
                    vc.Put("actions", _actions);
                }
            }

            vc.Put("pagetitle", "消息提示");
            vc.Put("msg", msg);
            vc.Put("cache", false);

            // Clear discards output written so far, and End stops the request, so nothing after a
            // call to this method runs.
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", vc));
            Response.End();
        }

        /// <summary>
        /// False here, so pages skip the login check unless they override it.
        /// </summary>
        public virtual bool IsLogin
        {
            get { return false; }
        }
        /// <summary>
        /// 检查登录
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //需要登录的页面，如果尚未登录，跳转
            if (IsLogin && !IXTEZO.BLL.Mem.CheckPassport(ref UserEnt))
            {
                ShowMsgPage("登录", "/mobile/user/login.aspx", "您尚未登录，您可以：$$<a href='/mobile/user/login.aspx'>登录</a>||<a href='/mobile/user/register.aspx'>注册</a>", MessageType.Error);
            }
        }

        #region 弹出脚本
        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="boxType"></param>
        /// <param name="autoClose">自动关闭时间</param>
        /// <param name="focusElmId">文本框自动获取焦点，如果为空，则获取不到焦点</param>
        /// <param name="title">弹出页面标题，为空则默认使用站点名称</param>
        protected void ShowMsgBox(string msg, MessageType boxType, int autoClose, string focusElmId, string title, string behavior)
        {
            // Text values go through JavaScriptStringEncode to stay inside their quotes; boxType
            // becomes its integer value, and behavior is inserted as written, so it must already
            // be valid JavaScript.
            string _script = "obvilix_msg(\"{__msg}\", {__boxType}, {__autoClose}, '{__focusElmId}', \"{__sTitle}\", {__behavior})"
                .Replace("{__msg}", HttpUtility.JavaScriptStringEncode(msg))
                .Replace("{__boxType}", ((int)boxType).ToString())
                .Replace("{__autoClose}", autoClose.ToString())
                .Replace("{__focusElmId}", HttpUtility.JavaScriptStringEncode(focusElmId))
                .Replace("{__sTitle}", HttpUtility.JavaScriptStringEncode(title))
                .Replace("{__behavior}", behavior);

            AddScript(_script);
        }

        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="msg"></param>       
        protected void ShowMsgBox(string msg)
        {
            string _script = string.Format(@"alert(""{0}"")", HttpUtility.JavaScriptStringEncode(msg));
            AddScript(_script);
        }


        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="boxType"></param>
        protected void ShowMsgBox(string msg, MessageType boxType)
        {
            string _script = string.Format(@"obvilix_msg(""{0}"",{1})", HttpUtility.JavaScriptStringEncode(msg), ((int)boxType).ToString());
            AddScript(_script);
        }
        #endregion

        /// <summary>消息通知: the message on the mobile message page, with a button back to the mobile home.</summary>
        protected new void ShowMsgPage(string msg)
        {
            ShowMsgPage(msg, MessageType.Info);
        }
    }
}
