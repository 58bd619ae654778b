<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.template_column_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>template_column_edit</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>ddlMenus</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>txtType</td><td><asp:TextBox ID="txtType" runat="server" /></td></tr>
            <tr><td>txtPhotoName</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td>hdPhoto</td><td><asp:HiddenField ID="hdPhoto" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="btnSave" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
