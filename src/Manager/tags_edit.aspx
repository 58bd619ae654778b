<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tags_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>标签</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>分类</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>模式</td><td><asp:TextBox ID="txtMode" runat="server" /></td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>长度</td><td><asp:TextBox ID="txtLen" runat="server" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>置顶</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">标签</span></td></tr>
        </table>
    </form>
</body>
</html>
