<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.ads_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>广告</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>分类</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>调用名</td><td><asp:TextBox ID="txtKeyName" runat="server" /></td></tr>
            <tr><td>类型</td><td><asp:DropDownList ID="ddlPhoto" runat="server"><asp:ListItem Value="1" Text="图片" /><asp:ListItem Value="2" Text="Flash" /><asp:ListItem Value="3" Text="代码" /></asp:DropDownList></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>全屏</td><td><asp:CheckBox ID="chkIsFullAD" runat="server" /></td></tr>
            <tr><td>宽</td><td><asp:TextBox ID="txtWidth" runat="server" /></td></tr>
            <tr><td>高</td><td><asp:TextBox ID="txtHeight" runat="server" /></td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>代码</td><td><asp:TextBox ID="txtJS" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>开始</td><td><asp:TextBox ID="txtStartDate" runat="server" /></td></tr>
            <tr><td>结束</td><td><asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">广告</span></td></tr>
        </table>
    </form>
</body>
</html>
