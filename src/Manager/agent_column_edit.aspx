<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agent_column_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>加盟栏目编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>上级栏目</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>静态文件名</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>目录</td><td><asp:TextBox ID="txtDirectory" runat="server" /></td></tr>
            <tr><td>外部链接</td><td><uc:radio_controls ID="rurlNo" runat="server" GroupName="url" Text="否" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rurlYes" runat="server" GroupName="url" Text="是" /></td></tr>
            <tr><td>链接地址</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>默认标签</td><td><asp:TextBox ID="txtDefaultTag" runat="server" /></td></tr>
            <tr><td>宽</td><td><asp:TextBox ID="txtWidth" runat="server" /></td></tr>
            <tr><td>高</td><td><asp:TextBox ID="txtHeight" runat="server" /></td></tr>
            <tr><td>显示方式</td><td><asp:DropDownList ID="ShowTypes" runat="server" /></td></tr>
            <tr><td>显示介绍</td><td><asp:CheckBox ID="IsShowIntroduction" runat="server" /></td></tr>
            <tr><td>显示详细</td><td><asp:CheckBox ID="IsShowDetail" runat="server" /></td></tr>
            <tr><td>详细内容</td><td><asp:DropDownList ID="ddlList" runat="server" /></td></tr>
            <tr><td>简介</td><td><ix:Editor ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>显示简介</td><td><uc:radio_controls ID="rIsShowDescYes" runat="server" GroupName="desc" Text="是" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rIsShowDescNo" runat="server" GroupName="desc" Text="否" /></td></tr>
            <tr><td>标题关键字</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdIco" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdPhotopath" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>全屏横幅</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" /></td></tr>
            <tr><td>横幅链接</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
            <tr><td>横幅说明</td><td><asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>每页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
            <tr><td>浏览权限</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>推荐</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>精华</td><td><asp:CheckBox ID="chkIsBest" runat="server" /></td></tr>
            <tr><td>置顶</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>启用</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="enable" Text="启用" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="enable" Text="禁用" /></td></tr>
            <tr><td>模型</td><td><uc:radio_controls ID="rdoModelTypeYes" runat="server" GroupName="modeltype" Text="是" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rdoModelTypeNo" runat="server" GroupName="modeltype" Text="否" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdagentdiretorie" runat="server" /> <span id="hdagentdiretorie_t"><%: hdagentdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvtemps&amp;type=agent&amp;field=hdagentdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdmobileagentdiretorie" runat="server" /> <span id="hdmobileagentdiretorie_t"><%: hdmobileagentdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobilenvtemps&amp;type=agent&amp;field=hdmobileagentdiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdDefaultTemplate" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="返回" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
