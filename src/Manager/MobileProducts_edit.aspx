<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileProducts_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>手机版产品</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>手机版标题</td><td><asp:TextBox ID="txtMobileTitle" runat="server" /></td></tr>
            <tr><td>手机版图片</td><td><asp:HiddenField ID="imgPhotoPath" runat="server" /></td></tr>
            <tr><td>详细页模型</td><td><asp:TextBox ID="drpMAgent" runat="server" /></td></tr>
            <tr><td>手机版内容</td><td><ix:Editor ID="txtContent" runat="server" /></td></tr>
            <tr><td>模板目录</td><td><asp:HiddenField ID="hdPcDiretorie" runat="server" /> <span id="hdPcDiretorie_t"><%: hdPcDiretorie.Value %></span> <a href="nvtemps.aspx?page=detailedpagetemps&amp;type=product&amp;field=hdPcDiretorie" target="_blank" rel="opener">选择模板</a> <asp:HiddenField ID="hdDiretorie" runat="server" /> <span id="hdDiretorie_t"><%: hdDiretorie.Value %></span> <a href="nvtemps.aspx?page=mobiledetailedpagetemps&amp;type=product&amp;field=hdDiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" /><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
