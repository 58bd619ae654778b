<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_config_mail_subject" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>邮件通知主题设置</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>RegisterNotifySubject</td><td><asp:TextBox ID="txtRegisterNotifySubject" runat="server" /></td></tr>
            <tr><td>ResetPasswordByMailSubject</td><td><asp:TextBox ID="txtResetPasswordByMailSubject" runat="server" /></td></tr>
            <tr><td>FindingPinNotifySubject</td><td><asp:TextBox ID="txtFindingPinNotifySubject" runat="server" /></td></tr>
            <tr><td>MailingNewsSubject</td><td><asp:TextBox ID="txtMailingNewsSubject" runat="server" /></td></tr>
            <tr><td>MailingProductSubject</td><td><asp:TextBox ID="txtMailingProductSubject" runat="server" /></td></tr>
            <tr><td>MailSubscriptionSubject</td><td><asp:TextBox ID="txtMailSubscriptionSubject" runat="server" /></td></tr>
            <tr><td>ConfirmCancelMailSubscriptionSubject</td><td><asp:TextBox ID="txtConfirmCancelMailSubscriptionSubject" runat="server" /></td></tr>
            <tr><td>CancelMailSubscriptionSubject</td><td><asp:TextBox ID="txtCancelMailSubscriptionSubject" runat="server" /></td></tr>
            <tr><td>OrderBuiltSubject</td><td><asp:TextBox ID="txtOrderBuiltSubject" runat="server" /></td></tr>
            <tr><td>InitationRegisterSubject</td><td><asp:TextBox ID="txtInitationRegisterSubject" runat="server" /></td></tr>
            <tr><td>ReturnInitationRegisterSubject</td><td><asp:TextBox ID="txtReturnInitationRegisterSubject" runat="server" /></td></tr>
            <tr><td>LeavewordMailNotifySubject</td><td><asp:TextBox ID="txtLeavewordMailNotifySubject" runat="server" /></td></tr>
            <tr><td>LeavewordMailNotifyToPosterSubject</td><td><asp:TextBox ID="txtLeavewordMailNotifyToPosterSubject" runat="server" /></td></tr>
            <tr><td>OrderBuiltMailSubjectToAdmin</td><td><asp:TextBox ID="txtOrderBuiltMailSubjectToAdmin" runat="server" /></td></tr>
            <tr><td>OrderPaidSubject</td><td><asp:TextBox ID="txtOrderPaidSubject" runat="server" /></td></tr>
            <tr><td>OrderDeliveried</td><td><asp:TextBox ID="txtOrderDeliveried" runat="server" /></td></tr>
            <tr><td>ReportsSubject</td><td><asp:TextBox ID="txtReportsSubject" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
