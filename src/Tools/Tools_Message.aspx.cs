/*
 * Shows a result message page whose content comes entirely from the query string. Msg, BtnHref and
 * DefaultHref are each decrypted, fall back to a Base64 decode, and are cached. Result picks the
 * icon and its alt text. Delay and DefaultHref decide whether a refresh meta tag sends the visitor
 * on automatically. Page_Load calls InitObject to set up that redirect, then InitMessage to split
 * Msg into the main text and a list of action items.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NVEngine;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Tools
{	
	public partial class Tools_Message : UserPage, IRequiresSessionState 
	{
         protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }
		#region 页面控件初始化后时设置的变量

		/// <summary>
		/// 跳转前秒数
		/// </summary>
		private int? _Delay = null;

		/// <summary>
		/// 窗体标题外的页面运行结果类型
		/// </summary>
		private IXTEZO.OEnum.Common.MessageType? _Result = null;

		private string _BtnTitle;
		private string _BtnHref;
		private string _DefaultHref;
		/// <summary>
		/// 消息内容
		/// </summary>
		private string _Msg;

		#endregion

		/// <summary>
		/// 窗体标题外的页面运行结果类型按钮显示文字
		/// </summary>
		public string BtnTitle
		{
			get
			{
				if (this._BtnTitle == null)
				{
					this._BtnTitle = this.Request.QueryString["BtnTitle"];
				}
				// The HTML filter and the empty fallback run on every read, so an empty or fully
				// filtered title always becomes the default home label.
				this._BtnTitle = IXTEZO.Web.API.SysCommon.RemoveSpecifyHtml(this._BtnTitle, "");
				if (string.IsNullOrEmpty(this._BtnTitle))
				{
					this._BtnTitle = "首页";
				}
				return this._BtnTitle;
			}
		}

		/// <summary>
		/// 窗体标题外的页面运行结果类型按钮HREF属性值
		/// </summary>
		public string BtnHref
		{
			get
			{
				if (this._BtnHref == null)
				{
					string temp = this.Request.QueryString["BtnHref"];
					this._BtnHref = temp;
					if (!string.IsNullOrEmpty(temp))
					{
						// Decryption is tried first. A null result, one beginning with "Base-64",
						// or one containing the failure text means it failed, and the raw query
						// value is Base64-decoded instead.
						this._BtnHref = IXTEZO.Utls.StringUtls.Encryption.Decrypt(temp, true);    /* 解析完全体 */
						if (this._BtnHref == null || this._BtnHref.StartsWith("Base-64")   /* 解析不完全体 */
						  || this._BtnHref.Contains("不正确的数据"))                             /* 解析失败 */
						{
							this._BtnHref = NVEngine.Tools.NewTools.Base64ToString(temp);   /* 尝试Base64解码 */
							if (string.IsNullOrEmpty(this._BtnHref))                   /* 解析失败 */
							{
								// A value that decodes to nothing falls back to the site root.
								this._BtnHref = "/";  /* 给一个非空默认值 */
							}
						}
					}
					// A missing query value would leave the field null, so it is set to empty to
					// mark it as read and stop later reads from repeating the work.
					if (this._BtnHref == null) { this._BtnHref = ""; }
				}
				return this._BtnHref;
			}
		}
		/// <summary>
		/// 自动跳转地址
		/// </summary>
		public string DefaultHref
		{
			get
			{
				if (this._DefaultHref == null)
				{
					this._DefaultHref = this.Request.QueryString["DefaultHref"];
					if (!string.IsNullOrEmpty(this._DefaultHref))
					{
						this._DefaultHref = IXTEZO.Utls.StringUtls.Encryption.Decrypt(this._DefaultHref, true);      /* 解析完全体 */
						if (this._DefaultHref == null || this._DefaultHref.StartsWith("Base-64")    /* 解析不完全体 */
						  || this._DefaultHref.Contains("不正确的数据"))                               /* 解析失败 */
						{
							// Decodes the original query value, because the field now holds the
							// failed decryption result.
							this._DefaultHref = NVEngine.Tools.NewTools.Base64ToString(this.Request.QueryString["DefaultHref"]);   /* 尝试Base64解码 */
							// A Base64 result must also point at this site; an empty or foreign
							// address becomes "/".
							if (string.IsNullOrEmpty(this._DefaultHref) || !this.IsLocalHref(this._DefaultHref))  /* 解析失败或非本站地址 */
							{
								this._DefaultHref = "/";  /* 给一个非空默认值 */
							}
						}
					}
					if (this._DefaultHref == null) { this._DefaultHref = ""; }
				}

				return this._DefaultHref;
			}
		}

		/// <summary>
		/// 跳转前秒数
		/// </summary>
		public int Delay
		{
			get
			{
				if (!this._Delay.HasValue)
				{
					string delay = this.Request.QueryString["Delay"];
					if (delay == null)
					{
						// A missing "Delay" means 10 seconds, and a present but unparsable value
						// also gives 10 through ParseInt's default.
						delay = "10";
					}
                    this._Delay = IXTEZO.ComUtls.ParseInt(delay, 10);
				}
				return this._Delay.Value;
			}
		}

		/// <summary>
		/// 消息内容
		/// </summary>
		public string Msg
		{
			get
			{
				if (this._Msg == null)
				{
					this._Msg = this.Request.QueryString["Msg"];
					if (!string.IsNullOrEmpty(this._Msg))
					{
						this._Msg = IXTEZO.Utls.StringUtls.Encryption.Decrypt(this._Msg, true);   /* 解析完全体 */
						if (this._Msg == null || this._Msg.StartsWith("Base-64")  /* 解析不完全体 */
							|| this._Msg.Contains("不正确的数据"))                             /* 解析失败 */

						{
							// A message that fails decryption keeps whatever the Base64 decode
							// returns, with a null result turned into an empty string below.
							this._Msg = NVEngine.Tools.NewTools.Base64ToString(this.Request.QueryString["Msg"]);   /* 尝试Base64解码 */
						}
					}
					if (this._Msg == null) { this._Msg = ""; }
				}
				return this._Msg;
			}
		}

		/// <summary>
		/// 窗体标题外的页面运行结果类型值
		/// </summary>
		public IXTEZO.OEnum.Common.MessageType Result
		{
			get
			{
				 
				if (!this._Result.HasValue)
				{
					string r = this.Request.QueryString["Result"];
					// Only the exact lowercase values "successful", "failed" and "question" are
					// recognised; anything else, including a missing value, gives Info.
					switch (r) { 
					    case "successful":
							this._Result = IXTEZO.OEnum.Common.MessageType.OK; 
					        break;
						case "failed":
							this._Result = IXTEZO.OEnum.Common.MessageType.Error; 
					        break;
						case "question":
							this._Result = IXTEZO.OEnum.Common.MessageType.Question;
					        break;
						default :	
						    this._Result = IXTEZO.OEnum.Common.MessageType.Info; 
					    break;
					}
				}
				return this._Result.Value;
			}
		}

		#region 页面控件属性

		/// <summary>
		/// 窗体标题外的页面运行结果类型图标
		/// </summary>
		protected string Icon
		{
			get
			{
				string url = string.Empty;
				// Each message type maps to an icon in the default skin; IconAltText switches on
				// the same cases to give matching text.
				switch (this.Result)
				{
					case IXTEZO.OEnum.Common.MessageType.OK:		// 成功
						url = "/Skins/default/Img/message_ico_ok.gif"; break;
					case IXTEZO.OEnum.Common.MessageType.Error:		// 失败
						url = "/Skins/default/Img/message_ico_failed.gif"; break;
					case IXTEZO.OEnum.Common.MessageType.Info:	// 信息
						url = "/Skins/default/Img/message_ico_info.gif"; break;
					case IXTEZO.OEnum.Common.MessageType.Question:	// 询问
						url = "/Skins/default/Img/message_ico_question.gif"; break;
					default:
						url = "/Skins/default/Img/message_ico_ok.gif";
						break;
				}
				return url;
			}
		}

		/// <summary>
		/// 窗体标题外的页面运行结果类型图标属性
		/// </summary>
		protected string IconAltText
		{
			get
			{
				string text = string.Empty;
				switch (this.Result)
				{
					case IXTEZO.OEnum.Common.MessageType.OK:		// 成功
						text = "成功"; break;
					case IXTEZO.OEnum.Common.MessageType.Error:		// 失败
						text = "失败"; break;
					case IXTEZO.OEnum.Common.MessageType.Info:	// 信息
						text = "信息提示"; break;
					case IXTEZO.OEnum.Common.MessageType.Question:	// 询问
						text = "询问"; break;
					default:
						text = "成功";
						break;
				}
				return text;
			}
		}

		private string _SMessage = string.Empty;
		/// <summary>
		/// Get【主内容层】要显示的消息内容
		/// </summary>
		protected string SMessage
		{
			get
			{
				return _SMessage;
			}
			set
			{
				_SMessage = value;
			}
		}

		private string _SAction = string.Empty;
		/// <summary>
		/// Get【动作提示层】要显示的动作提示项消息内容
		/// 返回格式：
		/// <li>< /li>
		/// <li>< /li>
		/// <li>< /li>
		/// </summary>
		protected string SAction
		{
			get
			{
				return _SAction;
			}
			set
			{
				_SAction = value;
			}
		}

		#endregion

		#region 方法

		/// <summary>
		/// 判断地址是否指向本站
		/// </summary>
		private bool IsLocalHref(string href)
		{
			Uri target;
			// A relative href is first resolved against the current URL. The result must then use
			// http or https and have the current host, ignoring case: "/news" passes, while
			// "//other.example/x" resolves to another host and fails.
			return Uri.TryCreate(this.Request.Url, href, out target)
				&& (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
				&& string.Equals(target.Host, this.Request.Url.Host, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// 初始化页面控件数据
		/// </summary>
		private void InitObject()
		{
			// 刷新
			if (this.Delay > 0 && this.DefaultHref.Length > 0)
			{
				// The automatic redirect needs both a positive delay and a non-empty DefaultHref;
				// a Delay of 0 or less turns it off.
				this.pDelayMsg.Visible = true;        /* 显示自动跳转消息 */
				IXTEZO.ComUtls.AddRefreshMeta(this, this.Delay, this.DefaultHref); /* 加上刷新标识 */
			}
			else
			{
				this.pDelayMsg.Visible = false;        /* 隐藏自动跳转消息 */
			}
		}

		/// <summary>
		/// 初始化Message、Action
		/// </summary>
		private void InitMessage()
		{
			// "$$" separates the main message from the actions, and "||" separates the actions
			// from each other. For example, "Saved$$Back||Home" gives SMessage "Saved" and SAction
			// "<li>Back</li><li>Home</li>"; any text after a second "$$" is not used.
			string[] smsg = IXTEZO.Utls.StringUtls.Split(this.Msg, "$$");
			if (smsg != null && smsg.Length > 1)
			{
				this.SMessage = smsg[0];
				string[] sAction = IXTEZO.Utls.StringUtls.Split(smsg[1], "||");
				if (sAction != null && sAction.Length > 0)
				{
					for (int i = 0; i < sAction.Length; i++)
					{
						// Items are appended to whatever SAction already holds, which is why this
						// runs only once per request, from Page_Load.
						this.SAction += string.Format("<li>{0}</li>", sAction[i]);
					}
				}
			}
			else
			{
				// Without "$$", the whole decoded message becomes the main text and no action
				// items are shown.
				this.SMessage = this.Msg;
			}
		}

		#endregion

		/// <summary>
		/// 页面加载处理过程
		/// </summary>
		/// <param name="sender">事件的源对象</param>
		/// <param name="e">EventArgs e</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			this.InitObject();		/* 初始化页面控件数据 */
			this.InitMessage();		/* 初始化消息和动作 */
		}
	}
}
