<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agents_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>招商加盟编辑</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>短标题</td><td><asp:TextBox ID="txtShortTitle" runat="server" /></td></tr>
            <tr><td>栏目</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnColumn" runat="server" Text="刷新栏目" OnClick="AddColumn" /></td></tr>
            <tr><td>外部链接</td><td><uc:radio_controls ID="radioUrlNo" runat="server" GroupName="url" Text="否" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="radioUrlYes" runat="server" GroupName="url" Text="是" /></td></tr>
            <tr><td>链接地址</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
            <tr><td>缩略图</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>标签</td><td><asp:TextBox ID="txtTag" runat="server" /></td></tr>
            <tr><td>简介</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdagentdiretorie" runat="server" /> <span id="hdagentdiretorie_t"><%: hdagentdiretorie.Value %></span> <a href="nvtemps.aspx?page=detailedpagetemps&amp;type=agent&amp;field=hdagentdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdmobileagentdiretorie" runat="server" /> <span id="hdmobileagentdiretorie_t"><%: hdmobileagentdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobiledetailedpagetemps&amp;type=agent&amp;field=hdmobileagentdiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td>同步手机版</td><td><asp:CheckBox ID="isTongbu" runat="server" /></td></tr>
            <tr><td>内容</td><td><ix:Editor ID="txtContent" runat="server" /></td></tr>
            <tr><td>静态文件名</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>标题关键字</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>关键字包含</td><td><asp:CheckBox ID="cbxKeywordContain" runat="server" /></td></tr>
            <tr><td>关键字重复</td><td><asp:DropDownList ID="dropKeywordRepeat" runat="server" /></td></tr>
            <tr><td>关键字最多</td><td><asp:DropDownList ID="dropKeywordMax" runat="server" /></td></tr>
            <tr><td>作者</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
            <tr><td>作者网址</td><td><asp:TextBox ID="txtAuthorURL" runat="server" /></td></tr>
            <tr><td>编辑</td><td><asp:TextBox ID="txtEditor" runat="server" /></td></tr>
            <tr><td>编辑网址</td><td><asp:TextBox ID="txtEditorURL" runat="server" /></td></tr>
            <tr><td>来源</td><td><asp:TextBox ID="txtReffer" runat="server" /></td></tr>
            <tr><td>来源网址</td><td><asp:TextBox ID="txtRefferURL" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>全屏横幅</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" /></td></tr>
            <tr><td>横幅链接</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
            <tr><td>横幅说明</td><td><asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>点击数</td><td><asp:TextBox ID="txtHits" runat="server" /></td></tr>
            <tr><td>浏览权限</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>星级</td><td><asp:DropDownList ID="ddlStar" runat="server" /></td></tr>
            <tr><td>延迟</td><td><asp:CheckBox ID="chkIsDelay" runat="server" /></td></tr>
            <tr><td>推荐</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>精华</td><td><asp:CheckBox ID="chkIsBest" runat="server" /></td></tr>
            <tr><td>置顶</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>启用</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="enable" Text="启用" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="enable" Text="禁用" /></td></tr>
            <tr><td>显示时间</td><td><asp:TextBox ID="txtShowTime" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>相关产品</td><td><uc:SelectRelevant ID="RelevantProducts" runat="server" ColumnTypes="Product" ColumnName="产品分类" MColumnName="产品" /></td></tr>
            <tr><td>相关加盟</td><td><uc:SelectRelevant ID="RelevantAgent" runat="server" ColumnTypes="agent" ColumnName="加盟分类" MColumnName="加盟" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="返回" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"><asp:LinkButton ID="lnkDel" runat="server" OnClick="LinkButton_Click2">删除</asp:LinkButton></span></td></tr>
        </table>
    </form>
</body>
</html>
