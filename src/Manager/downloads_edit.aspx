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
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td>hidFileName</td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>ddlColumnsSource</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" /></td></tr>
            <tr><td>hdPhoto</td><td><asp:HiddenField ID="hdPhoto" runat="server" /></td></tr>
            <tr><td>hdThumbnail</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>cblAuthority</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatDirection="Horizontal" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"><asp:LinkButton ID="lnkDel" runat="server" OnClick="LinkButton_Click2">删除</asp:LinkButton></span></td></tr>
        </table>
    </form>
</body>
</html>
