<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.Html5Files" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>上传附件</title>
</head>
<body>
    <form id="upload" action="upload.ashx" method="post" enctype="multipart/form-data"></form>
    <form id="Form1" runat="server">
        <h3>上传附件（最多 <%= Max %> 个）</h3>
        <table>
            <tr><td>目录</td><td><asp:DropDownList ID="ddlColumns" runat="server" form="upload" /></td></tr>
            <tr><td>文件</td><td><input type="file" name="file" form="upload" /><input type="hidden" name="sessionid" value="<%= SessionID %>" form="upload" /></td></tr>
            <tr><td></td><td><input type="submit" value="上传" form="upload" /></td></tr>
        </table>
        <h3>新建目录</h3>
        <table>
            <tr><td>上级目录</td><td><asp:DropDownList ID="ddlColumns01" runat="server" /></td></tr>
            <tr><td>目录名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnCreate" runat="server" Text="新建目录" OnClick="btnCreate_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
