<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_columns_config" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>栏目配置</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>rdoMembershipSignabledYes</td><td><uc:radio_controls ID="rdoMembershipSignabledYes" runat="server" GroupName="rdoMembershipSignabled" Text="rdoMembershipSignabledYes" /></td></tr>
            <tr><td>rdoMembershipSignabledNo</td><td><uc:radio_controls ID="rdoMembershipSignabledNo" runat="server" GroupName="rdoMembershipSignabled" Text="rdoMembershipSignabledNo" /></td></tr>
            <tr><td>rdoActiveUserYes</td><td><uc:radio_controls ID="rdoActiveUserYes" runat="server" GroupName="rdoActiveUser" Text="rdoActiveUserYes" /></td></tr>
            <tr><td>rdoActiveUserNo</td><td><uc:radio_controls ID="rdoActiveUserNo" runat="server" GroupName="rdoActiveUser" Text="rdoActiveUserNo" /></td></tr>
            <tr><td>txtAvatarFileMaxLength</td><td><asp:TextBox ID="txtAvatarFileMaxLength" runat="server" /></td></tr>
            <tr><td>txtMyAddressCapacity</td><td><asp:TextBox ID="txtMyAddressCapacity" runat="server" /></td></tr>
            <tr><td>txtFavoriteCapacity</td><td><asp:TextBox ID="txtFavoriteCapacity" runat="server" /></td></tr>
            <tr><td>txtLeftlx</td><td><asp:TextBox ID="txtLeftlx" runat="server" /></td></tr>
            <tr><td>rdoEnablelxYes</td><td><uc:radio_controls ID="rdoEnablelxYes" runat="server" GroupName="rdoEnablelx" Text="rdoEnablelxYes" /></td></tr>
            <tr><td>rdoEnablelxNo</td><td><uc:radio_controls ID="rdoEnablelxNo" runat="server" GroupName="rdoEnablelx" Text="rdoEnablelxNo" /></td></tr>
            <tr><td>txtLxfs</td><td><ix:Editor ID="txtLxfs" runat="server" /></td></tr>
            <tr><td>txtExpressLane</td><td><ix:Editor ID="txtExpressLane" runat="server" /></td></tr>
            <tr><td>hdnewsdiretorie</td><td><asp:HiddenField ID="hdnewsdiretorie" runat="server" /> <span id="hdnewsdiretorie_t"><%: hdnewsdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvindextemps&amp;type=news&amp;field=hdnewsdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>txtNewsPageSizeDefault</td><td><asp:TextBox ID="txtNewsPageSizeDefault" runat="server" /></td></tr>
            <tr><td>hdhelpdiretorie</td><td><asp:HiddenField ID="hdhelpdiretorie" runat="server" /> <span id="hdhelpdiretorie_t"><%: hdhelpdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvindextemps&amp;type=help&amp;field=hdhelpdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>txtHelpDefaultSize</td><td><asp:TextBox ID="txtHelpDefaultSize" runat="server" /></td></tr>
            <tr><td>txtHelpDefaultID</td><td><asp:TextBox ID="txtHelpDefaultID" runat="server" /></td></tr>
            <tr><td>ddlHelpColumn</td><td><asp:DropDownList ID="ddlHelpColumn" runat="server" /></td></tr>
            <tr><td>ddlHelpList</td><td><asp:DropDownList ID="ddlHelpList" runat="server" /></td></tr>
            <tr><td>rdoSendingLeavewordMailNotifyYes</td><td><uc:radio_controls ID="rdoSendingLeavewordMailNotifyYes" runat="server" GroupName="rdoSendingLeavewordMailNotify" Text="rdoSendingLeavewordMailNotifyYes" /></td></tr>
            <tr><td>rdoSendingLeavewordMailNotifyNo</td><td><uc:radio_controls ID="rdoSendingLeavewordMailNotifyNo" runat="server" GroupName="rdoSendingLeavewordMailNotify" Text="rdoSendingLeavewordMailNotifyNo" /></td></tr>
            <tr><td>txtReceivingLeavewordMailAddress</td><td><asp:TextBox ID="txtReceivingLeavewordMailAddress" runat="server" /></td></tr>
            <tr><td>hdproductdiretorie</td><td><asp:HiddenField ID="hdproductdiretorie" runat="server" /> <span id="hdproductdiretorie_t"><%: hdproductdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvindextemps&amp;type=product&amp;field=hdproductdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>_txt_Width</td><td><asp:TextBox ID="_txt_Width" runat="server" /></td></tr>
            <tr><td>_txt_Height</td><td><asp:TextBox ID="_txt_Height" runat="server" /></td></tr>
            <tr><td>txtProductPageSizeDefault</td><td><asp:TextBox ID="txtProductPageSizeDefault" runat="server" /></td></tr>
            <tr><td>rdoSendingOrderBuiltMailNotifyToAdminYes</td><td><uc:radio_controls ID="rdoSendingOrderBuiltMailNotifyToAdminYes" runat="server" GroupName="rdoSendingOrderBuiltMailNotifyToAdmin" Text="rdoSendingOrderBuiltMailNotifyToAdminYes" /></td></tr>
            <tr><td>rdoSendingOrderBuiltMailNotifyToAdminNo</td><td><uc:radio_controls ID="rdoSendingOrderBuiltMailNotifyToAdminNo" runat="server" GroupName="rdoSendingOrderBuiltMailNotifyToAdmin" Text="rdoSendingOrderBuiltMailNotifyToAdminNo" /></td></tr>
            <tr><td>txtReceivingOrderBuiltMailAddress</td><td><asp:TextBox ID="txtReceivingOrderBuiltMailAddress" runat="server" /></td></tr>
            <tr><td>txtSalesHotLine</td><td><asp:TextBox ID="txtSalesHotLine" runat="server" /></td></tr>
            <tr><td>hdprojectdiretorie</td><td><asp:HiddenField ID="hdprojectdiretorie" runat="server" /> <span id="hdprojectdiretorie_t"><%: hdprojectdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvindextemps&amp;type=project&amp;field=hdprojectdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>txtPjWidth</td><td><asp:TextBox ID="txtPjWidth" runat="server" /></td></tr>
            <tr><td>txtPjHeight</td><td><asp:TextBox ID="txtPjHeight" runat="server" /></td></tr>
            <tr><td>txtProjectPageSizeDefault</td><td><asp:TextBox ID="txtProjectPageSizeDefault" runat="server" /></td></tr>
            <tr><td>rdoSendingProjectOrderBuiltMailNotifyToAdminYes</td><td><uc:radio_controls ID="rdoSendingProjectOrderBuiltMailNotifyToAdminYes" runat="server" GroupName="rdoSendingProjectOrderBuiltMailNotifyToAdmin" Text="rdoSendingProjectOrderBuiltMailNotifyToAdminYes" /></td></tr>
            <tr><td>rdoSendingProjectOrderBuiltMailNotifyToAdminNo</td><td><uc:radio_controls ID="rdoSendingProjectOrderBuiltMailNotifyToAdminNo" runat="server" GroupName="rdoSendingProjectOrderBuiltMailNotifyToAdmin" Text="rdoSendingProjectOrderBuiltMailNotifyToAdminNo" /></td></tr>
            <tr><td>txtReceivingProjectOrderBuiltMailAddress</td><td><asp:TextBox ID="txtReceivingProjectOrderBuiltMailAddress" runat="server" /></td></tr>
            <tr><td>hdagentdiretorie</td><td><asp:HiddenField ID="hdagentdiretorie" runat="server" /> <span id="hdagentdiretorie_t"><%: hdagentdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvindextemps&amp;type=agent&amp;field=hdagentdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>txtAgentDefaultSize</td><td><asp:TextBox ID="txtAgentDefaultSize" runat="server" /></td></tr>
            <tr><td>txtAgentDefaultID</td><td><asp:TextBox ID="txtAgentDefaultID" runat="server" /></td></tr>
            <tr><td>ddlAgentColumn</td><td><asp:DropDownList ID="ddlAgentColumn" runat="server" /></td></tr>
            <tr><td>ddlAgentList</td><td><asp:DropDownList ID="ddlAgentList" runat="server" /></td></tr>
            <tr><td>txtAgencyHotLine</td><td><asp:TextBox ID="txtAgencyHotLine" runat="server" /></td></tr>
            <tr><td>txtAgencyFax</td><td><asp:TextBox ID="txtAgencyFax" runat="server" /></td></tr>
            <tr><td>hdAgentUpload</td><td><asp:HiddenField ID="hdAgentUpload" runat="server" /></td></tr>
            <tr><td>txtJobPageSizeDefault</td><td><asp:TextBox ID="txtJobPageSizeDefault" runat="server" /></td></tr>
            <tr><td>rdoExtendJobInfoYes</td><td><uc:radio_controls ID="rdoExtendJobInfoYes" runat="server" GroupName="rdoExtendJobInfo" Text="rdoExtendJobInfoYes" /></td></tr>
            <tr><td>rdoExtendJobInfoNo</td><td><uc:radio_controls ID="rdoExtendJobInfoNo" runat="server" GroupName="rdoExtendJobInfo" Text="rdoExtendJobInfoNo" /></td></tr>
            <tr><td>txtHRPhoneNo</td><td><asp:TextBox ID="txtHRPhoneNo" runat="server" /></td></tr>
            <tr><td>txtHREmailAddress</td><td><asp:TextBox ID="txtHREmailAddress" runat="server" /></td></tr>
            <tr><td>txtDocument</td><td><ix:Editor ID="txtDocument" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="Button2" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
