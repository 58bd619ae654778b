<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.admin_systemmenu_write" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>系统菜单</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>地址</td><td><asp:TextBox ID="txtHrefURL" runat="server" /></td></tr>
            <tr><td>上级菜单</td><td><asp:DropDownList ID="ddlPrtMenu" runat="server" /></td></tr>
            <tr><td>产品型号</td><td><asp:CheckBoxList ID="cblProductModel" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>打开方式</td><td><asp:DropDownList ID="ddlOpenMethod" runat="server">
                <asp:ListItem Value="main" Text="内容框架" />
                <asp:ListItem Value="_blank" Text="新窗口" />
            </asp:DropDownList></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td>样式</td><td><asp:TextBox ID="txtCssClass" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
