<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.downloads_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>下载编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>静态文件名</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>栏目</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" /></td></tr>
            <tr><td>下载地址</td><td><asp:HiddenField ID="hdPhoto" runat="server" /></td></tr>
            <tr><td>缩略图</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>简介</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>浏览权限</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="返回" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"><asp:LinkButton ID="lnkDel" runat="server" OnClick="LinkButton_Click2">删除</asp:LinkButton></span></td></tr>
        </table>
    </form>
</body>
</html>
