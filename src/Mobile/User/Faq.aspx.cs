/*
 * Mobile FAQ page that exposes a post type parsed from the query string and a message buffer for
 * the markup; Page_Load leaves that buffer empty.
 */
using System;
using System.Text;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Mobile.User
{
    public partial class Faq : MUserPage
    {
        private int _PostType;
        protected int PostType
        {
            get
            {
                // Zero doubles as the not-yet-read marker, so a missing or unparsable posttype,
                // which gives 0, is parsed again on each read.
                if (_PostType == 0)
                {
                    _PostType = ComUtls.ParseInt(QS("posttype"), 0);
                }
                return _PostType;
            }
            set { _PostType = value; }
        }

        private StringBuilder _MsgInfo = new StringBuilder("");
        protected StringBuilder MsgInfo
        {
            get { return _MsgInfo; }
            set { _MsgInfo = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _MsgInfo.Append("");
        }
    }
}
