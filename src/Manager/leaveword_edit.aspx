<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.leaveword_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>留言/反馈</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>联系人</td><td><asp:TextBox ID="txtContact" runat="server" /></td></tr>
            <tr><td>类别</td><td><asp:TextBox ID="ddlCategories" runat="server" /></td></tr>
            <tr><td>IP</td><td><asp:TextBox ID="txtIP" runat="server" /></td></tr>
            <tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>手机</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
            <tr><td>内容/回复</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"><a href="leaveword.aspx">返回列表</a></span></td></tr>
        </table>
    </form>
</body>
</html>
