<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.help_column_edit" %>
<%@ Register TagPrefix="uc" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>帮助分类</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>上级分类</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>伪静态名</td><td><asp:TextBox ID="txtFileName" runat="server" /><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>生成目录</td><td><asp:TextBox ID="txtDirectory" runat="server" /></td></tr>
            <tr><td>外部链接</td><td><uc:radio_controls ID="rurlNo" runat="server" GroupName="url" Text="否" /> <uc:radio_controls ID="rurlYes" runat="server" GroupName="url" Text="是" /> <asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>默认标签</td><td><asp:TextBox ID="txtDefaultTag" runat="server" /></td></tr>
            <tr><td>列表图片宽/高</td><td><asp:TextBox ID="txtWidth" runat="server" Columns="5" /> <asp:TextBox ID="txtHeight" runat="server" Columns="5" /></td></tr>
            <tr><td>显示方式</td><td><asp:DropDownList ID="ShowTypes" runat="server"><asp:ListItem Value="0">列表</asp:ListItem><asp:ListItem Value="1">图文</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>显示简介/单篇</td><td><asp:CheckBox ID="IsShowIntroduction" runat="server" /> <asp:CheckBox ID="IsShowDetail" runat="server" /> <asp:DropDownList ID="ddlList" runat="server" /></td></tr>
            <tr><td>搜索关键字</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>Meta关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>Meta描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>图标/图片/横幅</td><td><asp:HiddenField ID="hdIco" runat="server" /><asp:HiddenField ID="hdPhotopath" runat="server" /><asp:HiddenField ID="hdBannerPath" runat="server" /> <asp:CheckBox ID="chkIsFullScreen" runat="server" Text="全屏" /></td></tr>
            <tr><td>横幅链接/说明</td><td><asp:TextBox ID="txtBannerURL" runat="server" /> <asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>每页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
            <tr><td>浏览权限</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>推荐/精华/置顶</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /> <asp:CheckBox ID="chkIsBest" runat="server" /> <asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>显示描述</td><td><uc:radio_controls ID="rIsShowDescYes" runat="server" GroupName="desc" Text="是" /> <uc:radio_controls ID="rIsShowDescNo" runat="server" GroupName="desc" Text="否" /></td></tr>
            <tr><td>启用</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="enable" Text="是" /> <uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="enable" Text="否" /></td></tr>
            <tr><td>时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>模板</td><td><asp:HiddenField ID="hdhelpdiretorie" runat="server" /> <span id="hdhelpdiretorie_t"><%: hdhelpdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvtemps&amp;type=help&amp;field=hdhelpdiretorie" target="_blank" rel="opener">选择模板</a> <asp:HiddenField ID="hdmobilehelpdiretorie" runat="server" /> <span id="hdmobilehelpdiretorie_t"><%: hdmobilehelpdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobilenvtemps&amp;type=help&amp;field=hdmobilehelpdiretorie" target="_blank" rel="opener">选择手机模板</a> <asp:HiddenField ID="hdDefaultTemplate" runat="server" /></td></tr>
            <tr><td>简介</td><td><uc:Editor ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClientClick="location.href='help_columns.aspx';return false;" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
