<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tbForms_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>tbForms_edit</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtTemp</td><td><asp:TextBox ID="txtTemp" runat="server" /></td></tr>
            <tr><td>txtCss</td><td><asp:TextBox ID="txtCss" runat="server" /></td></tr>
            <tr><td>txtTimes</td><td><asp:TextBox ID="txtTimes" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>HiddenEmailSurgery</td><td><asp:HiddenField ID="HiddenEmailSurgery" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>rdoVerYes</td><td><uc:radio_controls ID="rdoVerYes" runat="server" GroupName="rdoVer" Text="rdoVerYes" /></td></tr>
            <tr><td>rdoVerNo</td><td><uc:radio_controls ID="rdoVerNo" runat="server" GroupName="rdoVer" Text="rdoVerNo" /></td></tr>
            <tr><td>rdoTimesYes</td><td><uc:radio_controls ID="rdoTimesYes" runat="server" GroupName="rdoTimes" Text="rdoTimesYes" /></td></tr>
            <tr><td>rdoTimesNo</td><td><uc:radio_controls ID="rdoTimesNo" runat="server" GroupName="rdoTimes" Text="rdoTimesNo" /></td></tr>
            <tr><td>rdoEmailToMeYes</td><td><uc:radio_controls ID="rdoEmailToMeYes" runat="server" GroupName="rdoEmailToMe" Text="rdoEmailToMeYes" /></td></tr>
            <tr><td>rdoEmailToMeNo</td><td><uc:radio_controls ID="rdoEmailToMeNo" runat="server" GroupName="rdoEmailToMe" Text="rdoEmailToMeNo" /></td></tr>
            <tr><td>rdoEmailTOUserYes</td><td><uc:radio_controls ID="rdoEmailTOUserYes" runat="server" GroupName="rdoEmailTOUser" Text="rdoEmailTOUserYes" /></td></tr>
            <tr><td>rdoEmailTOUserNo</td><td><uc:radio_controls ID="rdoEmailTOUserNo" runat="server" GroupName="rdoEmailTOUser" Text="rdoEmailTOUserNo" /></td></tr>
            <tr><td>rdoNotifyMeYes</td><td><uc:radio_controls ID="rdoNotifyMeYes" runat="server" GroupName="rdoNotifyMe" Text="rdoNotifyMeYes" /></td></tr>
            <tr><td>rdoNotifyMeNo</td><td><uc:radio_controls ID="rdoNotifyMeNo" runat="server" GroupName="rdoNotifyMe" Text="rdoNotifyMeNo" /></td></tr>
            <tr><td>rdoShowYes</td><td><uc:radio_controls ID="rdoShowYes" runat="server" GroupName="rdoShow" Text="rdoShowYes" /></td></tr>
            <tr><td>rdoShowNo</td><td><uc:radio_controls ID="rdoShowNo" runat="server" GroupName="rdoShow" Text="rdoShowNo" /></td></tr>
            <tr><td>rdoSmsNotificationUserYes</td><td><uc:radio_controls ID="rdoSmsNotificationUserYes" runat="server" GroupName="rdoSmsNotificationUser" Text="rdoSmsNotificationUserYes" /></td></tr>
            <tr><td>rdoSmsNotificationUserNo</td><td><uc:radio_controls ID="rdoSmsNotificationUserNo" runat="server" GroupName="rdoSmsNotificationUser" Text="rdoSmsNotificationUserNo" /></td></tr>
            <tr><td>rdoSmsToMeYes</td><td><uc:radio_controls ID="rdoSmsToMeYes" runat="server" GroupName="rdoSmsToMe" Text="rdoSmsToMeYes" /></td></tr>
            <tr><td>rdoSmsToMeNo</td><td><uc:radio_controls ID="rdoSmsToMeNo" runat="server" GroupName="rdoSmsToMe" Text="rdoSmsToMeNo" /></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="btnSave" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
