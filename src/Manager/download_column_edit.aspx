<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.download_column_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下载栏目编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>ddlMenus</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td>hidFileName</td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>txtDirectory</td><td><asp:TextBox ID="txtDirectory" runat="server" /></td></tr>
            <tr><td>rurlNo</td><td><uc:radio_controls ID="rurlNo" runat="server" Text="rurlNo" /></td></tr>
            <tr><td>rurlYes</td><td><uc:radio_controls ID="rurlYes" runat="server" Text="rurlYes" /></td></tr>
            <tr><td>txtURL</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>txtDefaultTag</td><td><asp:TextBox ID="txtDefaultTag" runat="server" /></td></tr>
            <tr><td>ShowTypes</td><td><asp:DropDownList ID="ShowTypes" runat="server" /></td></tr>
            <tr><td>IsShowIntroduction</td><td><asp:CheckBox ID="IsShowIntroduction" runat="server" /></td></tr>
            <tr><td>IsShowDetail</td><td><asp:CheckBox ID="IsShowDetail" runat="server" /></td></tr>
            <tr><td>ddlList</td><td><asp:DropDownList ID="ddlList" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><ix:Editor ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>rIsShowDescYes</td><td><uc:radio_controls ID="rIsShowDescYes" runat="server" Text="rIsShowDescYes" /></td></tr>
            <tr><td>rIsShowDescNo</td><td><uc:radio_controls ID="rIsShowDescNo" runat="server" Text="rIsShowDescNo" /></td></tr>
            <tr><td>txtTitleKeyword</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>txtPageTitle</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>txtMetaKeyword</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>txtMetaDescription</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>hdIco</td><td><asp:HiddenField ID="hdIco" runat="server" /></td></tr>
            <tr><td>hdPhotopath</td><td><asp:HiddenField ID="hdPhotopath" runat="server" /></td></tr>
            <tr><td>hdBannerPath</td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>chkIsFullScreen</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" /></td></tr>
            <tr><td>txtBannerURL</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
            <tr><td>txtBannerAlt</td><td><asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
            <tr><td>cblAuthority</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkIsCommend</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>chkIsBest</td><td><asp:CheckBox ID="chkIsBest" runat="server" /></td></tr>
            <tr><td>chkIsTop</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>rdoEnableYes</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" Text="启用" /></td></tr>
            <tr><td>rdoEnableNo</td><td><uc:radio_controls ID="rdoEnableNo" runat="server" Text="禁用" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>hdhelpdiretorie</td><td><asp:HiddenField ID="hdhelpdiretorie" runat="server" /></td></tr>
            <tr><td>hdmobilehelpdiretorie</td><td><asp:HiddenField ID="hdmobilehelpdiretorie" runat="server" /></td></tr>
            <tr><td>btnSave</td><td><asp:Button ID="btnSave" runat="server" Text="btnSave" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
