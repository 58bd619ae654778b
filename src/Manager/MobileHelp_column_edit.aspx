<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileHelp_column_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>手机版帮助分类</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>查看详情方式</td><td><asp:DropDownList ID="ddlMShowDetail" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>列表图片宽</td><td><asp:TextBox ID="txtWidth" runat="server" /><asp:HiddenField ID="txtWidth1" runat="server" /></td></tr>
            <tr><td>列表图片高</td><td><asp:TextBox ID="txtHeight" runat="server" /><asp:HiddenField ID="txtHeight1" runat="server" /></td></tr>
            <tr><td>模板目录</td><td><asp:HiddenField ID="hdPcDiretorie" runat="server" /> <span id="hdPcDiretorie_t"><%: hdPcDiretorie.Value %></span> <a href="nvtemps.aspx?page=nvtemps&amp;type=help&amp;field=hdPcDiretorie" target="_blank" rel="opener">选择模板</a> <asp:HiddenField ID="hdDiretorie" runat="server" /> <span id="hdDiretorie_t"><%: hdDiretorie.Value %></span> <a href="nvtemps.aspx?page=mobilenvtemps&amp;type=help&amp;field=hdDiretorie" target="_blank" rel="opener">选择手机模板</a> <asp:HiddenField ID="hdDefaultTemplate" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" /><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
