<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.newsModification" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>资讯快速修改</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtShortTitle</td><td><asp:TextBox ID="txtShortTitle" runat="server" /></td></tr>
            <tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td>hidFileName</td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>ddlColumns</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>txtPageTitle</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>txtMetaKeyword</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>txtMetaDescription</td><td><asp:TextBox ID="txtMetaDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>txtTag</td><td><asp:TextBox ID="txtTag" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
