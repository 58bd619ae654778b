<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.news_comment_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>文章评论</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>文章ID</td><td><asp:TextBox ID="txtSubjectID" runat="server" /></td></tr>
            <tr><td>会员名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>会员ID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
            <tr><td>积分</td><td><asp:TextBox ID="txtIntegral" runat="server" /></td></tr>
            <tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
            <tr><td>回复</td><td><asp:TextBox ID="txtFeedBack" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            <tr><td>IP</td><td><asp:TextBox ID="txtLastIP" runat="server" /></td></tr>
            <tr><td>推荐</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>积分已发放</td><td><asp:CheckBox ID="chkPointPosted" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" />
                <span id="btnDel" runat="server"><asp:Button ID="btnDels" runat="server" Text="返回" OnClientClick="location.href='news_comment.aspx';return false;" /></span></td></tr>
        </table>
    </form>
</body>
</html>
