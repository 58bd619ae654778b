<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_talk99_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>talk99设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>rdoTalk99Yes</td><td><uc:radio_controls ID="rdoTalk99Yes" runat="server" GroupName="rdoTalk99" Text="rdoTalk99Yes" /></td></tr>
            <tr><td>rdoTalk99No</td><td><uc:radio_controls ID="rdoTalk99No" runat="server" GroupName="rdoTalk99" Text="rdoTalk99No" /></td></tr>
            <tr><td>txtTalk99ID</td><td><asp:TextBox ID="txtTalk99ID" runat="server" /></td></tr>
            <tr><td>txtTalk99TanTouID</td><td><asp:TextBox ID="txtTalk99TanTouID" runat="server" /></td></tr>
            <tr><td>txtCallPhone</td><td><asp:TextBox ID="txtCallPhone" runat="server" /></td></tr>
            <tr><td>txtTalk99GroupID</td><td><asp:TextBox ID="txtTalk99GroupID" runat="server" /></td></tr>
            <tr><td>txtTalk99KefuID</td><td><asp:TextBox ID="txtTalk99KefuID" runat="server" /></td></tr>
            <tr><td>txtOtherlinks</td><td><asp:TextBox ID="txtOtherlinks" runat="server" /></td></tr>
            <tr><td>txtImagePath</td><td><asp:TextBox ID="txtImagePath" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="btnSave" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
