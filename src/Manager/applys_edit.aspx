<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.applys_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>链接申请</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>类型</td><td><select id="TxtType" runat="server"><option value="0">文字链接</option><option value="1">图片链接</option></select></td></tr>
            <tr><td>联系人</td><td><asp:TextBox ID="TxtUserName" runat="server" /></td></tr>
            <tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>邮箱</td><td><asp:TextBox ID="TxtEmail" runat="server" /></td></tr>
            <tr><td>QQ</td><td><asp:TextBox ID="txtQQ" runat="server" /></td></tr>
            <tr><td>内容</td><td><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdPhotoPath" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">链接申请</span></td></tr>
        </table>
    </form>
</body>
</html>
