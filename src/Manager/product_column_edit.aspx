<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.product_column_edit" %>
<%@ Register TagPrefix="uc" TagName="IXTEZOEditor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品分类</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>上级分类</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>静态名称</td><td><asp:TextBox ID="txtFileName" runat="server" /><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>生成目录</td><td><asp:TextBox ID="txtDirectory" runat="server" /></td></tr>
            <tr><td>外部链接</td><td><uc:radio_controls ID="rurlNo" runat="server" GroupName="url" Text="否" /> <uc:radio_controls ID="rurlYes" runat="server" GroupName="url" Text="是" /> <asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>默认标签</td><td><asp:TextBox ID="txtDefaultTag" runat="server" /></td></tr>
            <tr><td>说明</td><td><uc:IXTEZOEditor ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>显示说明</td><td><uc:radio_controls ID="rIsShowDescYes" runat="server" GroupName="desc" Text="是" /> <uc:radio_controls ID="rIsShowDescNo" runat="server" GroupName="desc" Text="否" /></td></tr>
            <tr><td>搜索关键字</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>Meta关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>Meta描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>属性</td><td>
                <asp:Repeater ID="AttributeRPT" runat="server">
                    <ItemTemplate><span><input type="hidden" name="attrid" value="<%# Eval("ID") %>" /><%# Eval("Title") %></span> </ItemTemplate>
                </asp:Repeater></td></tr>
            <tr><td>图片</td><td><asp:HiddenField ID="hdIco" runat="server" /><asp:HiddenField ID="hdPhotopath" runat="server" /><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>横幅</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" Text="全屏" /> <asp:TextBox ID="txtBannerURL" runat="server" /> <asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>扩展选项卡</td><td><asp:TextBox ID="txtExtendTag" runat="server" /></td></tr>
            <tr><td>浏览权限</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatLayout="Flow" /></td></tr>
            <tr><td>相关</td><td><uc:SelectRelevant ID="RelevantNews" runat="server" ColumnTypes="News" /> <uc:SelectRelevant ID="RelevantProducts" runat="server" ColumnTypes="Product" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>属性</td><td><asp:CheckBox ID="chkIsCommend" runat="server" Text="推荐" /> <asp:CheckBox ID="chkIsBest" runat="server" Text="精华" /> <asp:CheckBox ID="chkIsTop" runat="server" Text="置顶" /></td></tr>
            <tr><td>启用</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="enable" Text="是" /> <uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="enable" Text="否" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdproductdiretorie" runat="server" /> <span id="hdproductdiretorie_t"><%: hdproductdiretorie.Value %></span> <a href="nvtemps.aspx?page=nvtemps&amp;type=product&amp;field=hdproductdiretorie" target="_blank" rel="opener">选择模板</a> <asp:HiddenField ID="hdmobileproductdiretorie" runat="server" /> <span id="hdmobileproductdiretorie_t"><%: hdmobileproductdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobilenvtemps&amp;type=product&amp;field=hdmobileproductdiretorie" target="_blank" rel="opener">选择手机模板</a>
                <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
