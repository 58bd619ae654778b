<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_other_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>其它配置</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>rdoEnableVerifyCodeYes</td><td><uc:radio_controls ID="rdoEnableVerifyCodeYes" runat="server" GroupName="rdoEnableVerifyCode" Text="rdoEnableVerifyCodeYes" /></td></tr>
            <tr><td>rdoEnableVerifyCodeNo</td><td><uc:radio_controls ID="rdoEnableVerifyCodeNo" runat="server" GroupName="rdoEnableVerifyCode" Text="rdoEnableVerifyCodeNo" /></td></tr>
            <tr><td>txtGlobalDataSubmittingInterval</td><td><asp:TextBox ID="txtGlobalDataSubmittingInterval" runat="server" /></td></tr>
            <tr><td>txtForbiddenIP</td><td><asp:TextBox ID="txtForbiddenIP" runat="server" /></td></tr>
            <tr><td>txtForbiddenSubmitIP</td><td><asp:TextBox ID="txtForbiddenSubmitIP" runat="server" /></td></tr>
            <tr><td>txtForbiddenWord</td><td><asp:TextBox ID="txtForbiddenWord" runat="server" /></td></tr>
            <tr><td>txtReportCategories</td><td><asp:TextBox ID="txtReportCategories" runat="server" /></td></tr>
            <tr><td>rdoSendingReportsMailNotifyToAdminYes</td><td><uc:radio_controls ID="rdoSendingReportsMailNotifyToAdminYes" runat="server" GroupName="rdoSendingReportsMailNotifyToAdmin" Text="rdoSendingReportsMailNotifyToAdminYes" /></td></tr>
            <tr><td>rdoSendingReportsMailNotifyToAdminNo</td><td><uc:radio_controls ID="rdoSendingReportsMailNotifyToAdminNo" runat="server" GroupName="rdoSendingReportsMailNotifyToAdmin" Text="rdoSendingReportsMailNotifyToAdminNo" /></td></tr>
            <tr><td>txtReceivingReportsMailAddress</td><td><asp:TextBox ID="txtReceivingReportsMailAddress" runat="server" /></td></tr>
            <tr><td>rdoSendingReportsSMSToAdminYes</td><td><uc:radio_controls ID="rdoSendingReportsSMSToAdminYes" runat="server" GroupName="rdoSendingReportsSMSToAdmin" Text="rdoSendingReportsSMSToAdminYes" /></td></tr>
            <tr><td>rdoSendingReportsSMSToAdminNo</td><td><uc:radio_controls ID="rdoSendingReportsSMSToAdminNo" runat="server" GroupName="rdoSendingReportsSMSToAdmin" Text="rdoSendingReportsSMSToAdminNo" /></td></tr>
            <tr><td>txtReceivingReportsSMSMobileNo</td><td><asp:TextBox ID="txtReceivingReportsSMSMobileNo" runat="server" /></td></tr>
            <tr><td>txtCustomerNumber</td><td><asp:TextBox ID="txtCustomerNumber" runat="server" /></td></tr>
            <tr><td>txtxtuser</td><td><asp:TextBox ID="txtxtuser" runat="server" /></td></tr>
            <tr><td>txtxtpass</td><td><asp:TextBox ID="txtxtpass" runat="server" /></td></tr>
            <tr><td>txtSearchingPageSizeDefault</td><td><asp:TextBox ID="txtSearchingPageSizeDefault" runat="server" /></td></tr>
            <tr><td>txtCollectingUserInfoDefaultTitle</td><td><asp:TextBox ID="txtCollectingUserInfoDefaultTitle" runat="server" /></td></tr>
            <tr><td>txtCollectingUserInfoDefaultSuccessMessage</td><td><asp:TextBox ID="txtCollectingUserInfoDefaultSuccessMessage" runat="server" /></td></tr>
            <tr><td>txtCollectingUserInfoInputTooltips</td><td><asp:TextBox ID="txtCollectingUserInfoInputTooltips" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="Button2" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
