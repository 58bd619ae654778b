<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.daorus_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>daorus_edit</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>hdTbName</td><td><asp:HiddenField ID="hdTbName" runat="server" /></td></tr>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>fu1</td><td><asp:FileUpload ID="fu1" runat="server" /></td></tr>
            <tr><td>txtPath</td><td><asp:TextBox ID="txtPath" runat="server" /></td></tr>
            <tr><td>aaa</td><td><span id="aaa" runat="server"></span></td></tr>
            <tr><td>hdPath</td><td><asp:TextBox ID="hdPath" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
