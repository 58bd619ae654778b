<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.ProductComment.product_comment_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>评论</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>对象ID</td><td><asp:TextBox ID="txtSubjectID" runat="server" /></td></tr>
            <tr><td>会员名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>会员ID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
            <tr><td>积分</td><td><asp:TextBox ID="txtIntegral" runat="server" /></td></tr>
            <tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>回复</td><td><asp:TextBox ID="txtFeedBack" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>IP</td><td><asp:TextBox ID="txtLastIP" runat="server" /></td></tr>
            <tr><td>推荐</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>积分已发送</td><td><asp:CheckBox ID="chkPointPosted" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="btnDels" runat="server" Text="删除" Visible="false" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
