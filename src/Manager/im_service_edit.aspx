<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.manager.im_service_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>在线客服</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>帐号</td><td><asp:TextBox ID="txtAccount" runat="server" /></td></tr>
            <tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>分组</td><td><asp:DropDownList ID="ddlGroups" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">在线客服</span></td></tr>
        </table>
    </form>
</body>
</html>
