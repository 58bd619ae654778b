<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_email_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>邮件设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtSmtpServer</td><td><asp:TextBox ID="txtSmtpServer" runat="server" /></td></tr>
            <tr><td>txtSmtpUsername</td><td><asp:TextBox ID="txtSmtpUsername" runat="server" /></td></tr>
            <tr><td>txtSmtpPin</td><td><asp:TextBox ID="txtSmtpPin" runat="server" /></td></tr>
            <tr><td>rdoDefPortYes</td><td><uc:radio_controls ID="rdoDefPortYes" runat="server" GroupName="rdoDefPort" Text="rdoDefPortYes" /></td></tr>
            <tr><td>rdoDefPortNo</td><td><uc:radio_controls ID="rdoDefPortNo" runat="server" GroupName="rdoDefPort" Text="rdoDefPortNo" /></td></tr>
            <tr><td>txtSmptPort</td><td><asp:TextBox ID="txtSmptPort" runat="server" /></td></tr>
            <tr><td>txtDisplayName</td><td><asp:TextBox ID="txtDisplayName" runat="server" /></td></tr>
            <tr><td>txtEmail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnTest" runat="server" Text="测试" OnClick="btnSubmit_Test" />
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
