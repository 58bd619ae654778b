<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_basics_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>网站基础配置</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>hdLogo</td><td><asp:HiddenField ID="hdLogo" runat="server" /></td></tr>
            <tr><td>hdIcon</td><td><asp:HiddenField ID="hdIcon" runat="server" /></td></tr>
            <tr><td>ttSiteName</td><td><asp:TextBox ID="ttSiteName" runat="server" /></td></tr>
            <tr><td>rdoClosedYes</td><td><uc:radio_controls ID="rdoClosedYes" runat="server" GroupName="rdoClosed" Text="rdoClosedYes" /></td></tr>
            <tr><td>rdoClosedNo</td><td><uc:radio_controls ID="rdoClosedNo" runat="server" GroupName="rdoClosed" Text="rdoClosedNo" /></td></tr>
            <tr><td>txtInfoForClosing</td><td><asp:TextBox ID="txtInfoForClosing" runat="server" /></td></tr>
            <tr><td>rdoEnableMailSubscriptionYes</td><td><uc:radio_controls ID="rdoEnableMailSubscriptionYes" runat="server" GroupName="rdoEnableMailSubscription" Text="rdoEnableMailSubscriptionYes" /></td></tr>
            <tr><td>rdoEnableMailSubscriptionNo</td><td><uc:radio_controls ID="rdoEnableMailSubscriptionNo" runat="server" GroupName="rdoEnableMailSubscription" Text="rdoEnableMailSubscriptionNo" /></td></tr>
            <tr><td>rdoCommentableYes</td><td><uc:radio_controls ID="rdoCommentableYes" runat="server" GroupName="rdoCommentable" Text="rdoCommentableYes" /></td></tr>
            <tr><td>rdoCommentableNo</td><td><uc:radio_controls ID="rdoCommentableNo" runat="server" GroupName="rdoCommentable" Text="rdoCommentableNo" /></td></tr>
            <tr><td>rdoCheckCommentYes</td><td><uc:radio_controls ID="rdoCheckCommentYes" runat="server" GroupName="rdoCheckComment" Text="rdoCheckCommentYes" /></td></tr>
            <tr><td>rdoCheckCommentNo</td><td><uc:radio_controls ID="rdoCheckCommentNo" runat="server" GroupName="rdoCheckComment" Text="rdoCheckCommentNo" /></td></tr>
            <tr><td>txtFriendLinkCount</td><td><asp:TextBox ID="txtFriendLinkCount" runat="server" /></td></tr>
            <tr><td>txtKeyWordSelectCount</td><td><asp:TextBox ID="txtKeyWordSelectCount" runat="server" /></td></tr>
            <tr><td>txtCommonMessageDefaultDelay</td><td><asp:TextBox ID="txtCommonMessageDefaultDelay" runat="server" /></td></tr>
            <tr><td>txtCancelSubscriptionReason</td><td><asp:TextBox ID="txtCancelSubscriptionReason" runat="server" /></td></tr>
            <tr><td>rdoShowIMYes</td><td><uc:radio_controls ID="rdoShowIMYes" runat="server" GroupName="rdoShowIM" Text="rdoShowIMYes" /></td></tr>
            <tr><td>rdoShowIMNo</td><td><uc:radio_controls ID="rdoShowIMNo" runat="server" GroupName="rdoShowIM" Text="rdoShowIMNo" /></td></tr>
            <tr><td>rdoShowIMDetailYes</td><td><uc:radio_controls ID="rdoShowIMDetailYes" runat="server" GroupName="rdoShowIMDetail" Text="rdoShowIMDetailYes" /></td></tr>
            <tr><td>rdoShowIMDetailNo</td><td><uc:radio_controls ID="rdoShowIMDetailNo" runat="server" GroupName="rdoShowIMDetail" Text="rdoShowIMDetailNo" /></td></tr>
            <tr><td>rdoimright</td><td><uc:radio_controls ID="rdoimright" runat="server" GroupName="rdoim" Text="rdoimright" /></td></tr>
            <tr><td>rdoimleft</td><td><uc:radio_controls ID="rdoimleft" runat="server" GroupName="rdoim" Text="rdoimleft" /></td></tr>
            <tr><td>txtImTopOffset</td><td><asp:TextBox ID="txtImTopOffset" runat="server" /></td></tr>
            <tr><td>hdBottomLog</td><td><asp:HiddenField ID="hdBottomLog" runat="server" /></td></tr>
            <tr><td>hdBottomCode</td><td><asp:HiddenField ID="hdBottomCode" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
