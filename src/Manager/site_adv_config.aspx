<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_adv_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>高级参数配置</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtAdminMaxPageSize</td><td><asp:TextBox ID="txtAdminMaxPageSize" runat="server" /></td></tr>
            <tr><td>rdoAdminTakeLogYes</td><td><uc:radio_controls ID="rdoAdminTakeLogYes" runat="server" GroupName="rdoAdminTakeLog" Text="rdoAdminTakeLogYes" /></td></tr>
            <tr><td>rdoAdminTakeLogNo</td><td><uc:radio_controls ID="rdoAdminTakeLogNo" runat="server" GroupName="rdoAdminTakeLog" Text="rdoAdminTakeLogNo" /></td></tr>
            <tr><td>txtAdminDefaultPageSize</td><td><asp:TextBox ID="txtAdminDefaultPageSize" runat="server" /></td></tr>
            <tr><td>rdoAdminFindPinYes</td><td><uc:radio_controls ID="rdoAdminFindPinYes" runat="server" GroupName="rdoAdminFindPin" Text="rdoAdminFindPinYes" /></td></tr>
            <tr><td>rdoAdminFindPinNo</td><td><uc:radio_controls ID="rdoAdminFindPinNo" runat="server" GroupName="rdoAdminFindPin" Text="rdoAdminFindPinNo" /></td></tr>
            <tr><td>txtSiteDomain</td><td><asp:TextBox ID="txtSiteDomain" runat="server" /></td></tr>
            <tr><td>rdoOverrideYes</td><td><uc:radio_controls ID="rdoOverrideYes" runat="server" GroupName="rdoOverride" Text="rdoOverrideYes" /></td></tr>
            <tr><td>rdoOverrideNo</td><td><uc:radio_controls ID="rdoOverrideNo" runat="server" GroupName="rdoOverride" Text="rdoOverrideNo" /></td></tr>
            <tr><td>txtOverrideManagerPath</td><td><asp:TextBox ID="txtOverrideManagerPath" runat="server" /></td></tr>
            <tr><td>overridepath</td><td><span id="overridepath" runat="server"></span></td></tr>
            <tr><td>txtReWriteUrlExt</td><td><asp:TextBox ID="txtReWriteUrlExt" runat="server" /></td></tr>
            <tr><td>txtSkin</td><td><asp:TextBox ID="txtSkin" runat="server" /></td></tr>
            <tr><td>txtSignalCode</td><td><asp:TextBox ID="txtSignalCode" runat="server" /></td></tr>
            <tr><td>txtCookForSession</td><td><asp:TextBox ID="txtCookForSession" runat="server" /></td></tr>
            <tr><td>txtkefuqq</td><td><asp:TextBox ID="txtkefuqq" runat="server" /></td></tr>
            <tr><td>txtkefuqqs</td><td><asp:TextBox ID="txtkefuqqs" runat="server" /></td></tr>
            <tr><td>txtkefutel</td><td><asp:TextBox ID="txtkefutel" runat="server" /></td></tr>
            <tr><td>txtChannelHomepage</td><td><asp:TextBox ID="txtChannelHomepage" runat="server" /></td></tr>
            <tr><td>rdoEnableUserAPIYes</td><td><uc:radio_controls ID="rdoEnableUserAPIYes" runat="server" GroupName="rdoEnableUserAPI" Text="rdoEnableUserAPIYes" /></td></tr>
            <tr><td>rdoEnableUserAPINo</td><td><uc:radio_controls ID="rdoEnableUserAPINo" runat="server" GroupName="rdoEnableUserAPI" Text="rdoEnableUserAPINo" /></td></tr>
            <tr><td>txtUserAPIKey</td><td><asp:TextBox ID="txtUserAPIKey" runat="server" /></td></tr>
            <tr><td>txtUserAPIUrls</td><td><asp:TextBox ID="txtUserAPIUrls" runat="server" /></td></tr>
            <tr><td>txtFCKeditor_UserFilesPath</td><td><asp:TextBox ID="txtFCKeditor_UserFilesPath" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderNews</td><td><asp:TextBox ID="txtUploadedFolderNews" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderProduct</td><td><asp:TextBox ID="txtUploadedFolderProduct" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderOthers</td><td><asp:TextBox ID="txtUploadedFolderOthers" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderSystem</td><td><asp:TextBox ID="txtUploadedFolderSystem" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderAvatar</td><td><asp:TextBox ID="txtUploadedFolderAvatar" runat="server" /></td></tr>
            <tr><td>txtUploadedFolderSource</td><td><asp:TextBox ID="txtUploadedFolderSource" runat="server" /></td></tr>
            <tr><td>rdoSendErrorReportYes</td><td><uc:radio_controls ID="rdoSendErrorReportYes" runat="server" GroupName="rdoSendErrorReport" Text="rdoSendErrorReportYes" /></td></tr>
            <tr><td>rdoSendErrorReportNo</td><td><uc:radio_controls ID="rdoSendErrorReportNo" runat="server" GroupName="rdoSendErrorReport" Text="rdoSendErrorReportNo" /></td></tr>
            <tr><td>ddlErrorReportType</td><td><asp:DropDownList ID="ddlErrorReportType" runat="server" /></td></tr>
            <tr><td>txtErrorReportLog</td><td><asp:TextBox ID="txtErrorReportLog" runat="server" /></td></tr>
            <tr><td>txtErrorReportAddressee</td><td><asp:TextBox ID="txtErrorReportAddressee" runat="server" /></td></tr>
            <tr><td>txtAgentTemplatePath</td><td><asp:TextBox ID="txtAgentTemplatePath" runat="server" /></td></tr>
            <tr><td>txtAgentHtmlTargetPath</td><td><asp:TextBox ID="txtAgentHtmlTargetPath" runat="server" /></td></tr>
            <tr><td>txtNewsTemplatePath</td><td><asp:TextBox ID="txtNewsTemplatePath" runat="server" /></td></tr>
            <tr><td>txtNewsHtmlTargetPath</td><td><asp:TextBox ID="txtNewsHtmlTargetPath" runat="server" /></td></tr>
            <tr><td>txtHelpTemplatePath</td><td><asp:TextBox ID="txtHelpTemplatePath" runat="server" /></td></tr>
            <tr><td>txtHelpHtmlTargetPath</td><td><asp:TextBox ID="txtHelpHtmlTargetPath" runat="server" /></td></tr>
            <tr><td>txtProductTemplatePath</td><td><asp:TextBox ID="txtProductTemplatePath" runat="server" /></td></tr>
            <tr><td>txtProductHtmlTargetPath</td><td><asp:TextBox ID="txtProductHtmlTargetPath" runat="server" /></td></tr>
            <tr><td>txtSiteMapTemplatePath</td><td><asp:TextBox ID="txtSiteMapTemplatePath" runat="server" /></td></tr>
            <tr><td>txtSiteMapTemplateXMLPath</td><td><asp:TextBox ID="txtSiteMapTemplateXMLPath" runat="server" /></td></tr>
            <tr><td>txtSiteMapHtmlTargetPath</td><td><asp:TextBox ID="txtSiteMapHtmlTargetPath" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button4" runat="server" Text="Button4" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
