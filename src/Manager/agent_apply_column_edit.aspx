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
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>btnSave</td><td><asp:Button ID="btnSave" runat="server" Text="btnSave" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
