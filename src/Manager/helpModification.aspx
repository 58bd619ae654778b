<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.helpModification" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>帮助快速修改</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>短标题</td><td><asp:TextBox ID="txtShortTitle" runat="server" /></td></tr>
            <tr><td>静态文件名</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>栏目</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>标签</td><td><asp:TextBox ID="txtTag" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
