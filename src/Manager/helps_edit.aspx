<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.help_edit" %>
<%@ Register TagPrefix="uc" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>帮助</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td></td><td><uc:CurrentPosition ID="currentPosition" runat="server" /></td></tr>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtShortTitle</td><td><asp:TextBox ID="txtShortTitle" runat="server" /></td></tr>
            <tr><td>ddlColumnsSource</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" /></td></tr>
            <tr><td>btnColumn</td><td><asp:Button ID="btnColumn" runat="server" Text="刷新分类" OnClick="AddColumn" /></td></tr>
            <tr><td>radioUrlNo</td><td><uc:radio_controls ID="radioUrlNo" runat="server" GroupName="radioUrl" Text="否" /></td></tr>
            <tr><td>radioUrlYes</td><td><uc:radio_controls ID="radioUrlYes" runat="server" GroupName="radioUrl" Text="是" /></td></tr>
            <tr><td>txtUrl</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
            <tr><td>hdThumbnail</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>txtTag</td><td><asp:TextBox ID="txtTag" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>hdhelpdiretorie</td><td><asp:HiddenField ID="hdhelpdiretorie" runat="server" /> <span id="hdhelpdiretorie_t"><%: hdhelpdiretorie.Value %></span> <a href="nvtemps.aspx?page=detailedpagetemps&amp;type=help&amp;field=hdhelpdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>hdmobilehelpdiretorie</td><td><asp:HiddenField ID="hdmobilehelpdiretorie" runat="server" /> <span id="hdmobilehelpdiretorie_t"><%: hdmobilehelpdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobiledetailedpagetemps&amp;type=help&amp;field=hdmobilehelpdiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td>isTongbu</td><td><asp:CheckBox ID="isTongbu" runat="server" /></td></tr>
            <tr><td>txtContent</td><td><uc:Editor ID="txtContent" runat="server" /></td></tr>
            <tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td>hidFileName</td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>txtTitleKeyword</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>txtPageTitle</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>txtMetaKeyword</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>txtMetaDescription</td><td><asp:TextBox ID="txtMetaDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>cbxKeywordContain</td><td><asp:CheckBox ID="cbxKeywordContain" runat="server" /></td></tr>
            <tr><td>dropKeywordRepeat</td><td><asp:DropDownList ID="dropKeywordRepeat" runat="server" /></td></tr>
            <tr><td>dropKeywordMax</td><td><asp:DropDownList ID="dropKeywordMax" runat="server" /></td></tr>
            <tr><td>txtAuthor</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
            <tr><td>txtAuthorURL</td><td><asp:TextBox ID="txtAuthorURL" runat="server" /></td></tr>
            <tr><td>txtEditor</td><td><asp:TextBox ID="txtEditor" runat="server" /></td></tr>
            <tr><td>txtEditorURL</td><td><asp:TextBox ID="txtEditorURL" runat="server" /></td></tr>
            <tr><td>txtReffer</td><td><asp:TextBox ID="txtReffer" runat="server" /></td></tr>
            <tr><td>txtRefferURL</td><td><asp:TextBox ID="txtRefferURL" runat="server" /></td></tr>
            <tr><td>hdBannerPath</td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>chkIsFullScreen</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" /></td></tr>
            <tr><td>txtBannerURL</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
            <tr><td>txtBannerAlt</td><td><asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>txtHits</td><td><asp:TextBox ID="txtHits" runat="server" /></td></tr>
            <tr><td>cblAuthority</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>ddlStar</td><td><asp:DropDownList ID="ddlStar" runat="server" /></td></tr>
            <tr><td>chkIsDelay</td><td><asp:CheckBox ID="chkIsDelay" runat="server" /></td></tr>
            <tr><td>chkIsCommend</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>chkIsBest</td><td><asp:CheckBox ID="chkIsBest" runat="server" /></td></tr>
            <tr><td>chkIsTop</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>rdoEnableYes</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="rdoEnable" Text="是" /></td></tr>
            <tr><td>rdoEnableNo</td><td><uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="rdoEnable" Text="否" /></td></tr>
            <tr><td>txtShowTime</td><td><asp:TextBox ID="txtShowTime" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>RelevantProducts</td><td><uc:SelectRelevant ID="RelevantProducts" runat="server" /></td></tr>
            <tr><td>RelevantHelp</td><td><uc:SelectRelevant ID="RelevantHelp" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClientClick="location.href='help.aspx';return false;" /> <span id="btnDel" runat="server"><asp:LinkButton ID="lnkBtnDel" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定删除？');">删除到回收站</asp:LinkButton></span></td></tr>
        </table>
    </form>
</body>
</html>
