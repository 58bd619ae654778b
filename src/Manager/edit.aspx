<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileHelps_edit" %>
<%@ Register TagPrefix="uc" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>手机版帮助</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td></td><td><uc:CurrentPosition ID="currentPosition" runat="server" /></td></tr>
            <tr><td>txtMobileTitle</td><td><asp:TextBox ID="txtMobileTitle" runat="server" /></td></tr>
            <tr><td>imgPhotoPath</td><td><asp:HiddenField ID="imgPhotoPath" runat="server" /></td></tr>
            <tr><td>drpMAgent</td><td><asp:TextBox ID="drpMAgent" runat="server" /></td></tr>
            <tr><td>txtContent</td><td><uc:Editor ID="txtContent" runat="server" /></td></tr>
            <tr><td>hdDiretorie</td><td><asp:HiddenField ID="hdDiretorie" runat="server" /> <span id="hdDiretorie_t"><%: hdDiretorie.Value %></span> <a href="nvtemps.aspx?page=mobiledetailedpagetemps&amp;type=help&amp;field=hdDiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td>hdPcDiretorie</td><td><asp:HiddenField ID="hdPcDiretorie" runat="server" /> <span id="hdPcDiretorie_t"><%: hdPcDiretorie.Value %></span> <a href="nvtemps.aspx?page=detailedpagetemps&amp;type=help&amp;field=hdPcDiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClientClick="location.href='help.aspx';return false;" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
