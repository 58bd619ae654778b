<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agent_apply_column_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>申请原因编辑</title>
</head>
<body>
    <form id="form1" runat="server">
        
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>简介</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
