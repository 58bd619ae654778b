<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.template_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>模版编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>ddlColumns</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>IsEditorYes</td><td><uc:radio_controls ID="IsEditorYes" runat="server" GroupName="IsEditor" Text="IsEditorYes" /></td></tr>
            <tr><td>IsEditorNo</td><td><uc:radio_controls ID="IsEditorNo" runat="server" GroupName="IsEditor" Text="IsEditorNo" /></td></tr>
            <tr><td>hdThumbnail</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>txtURL</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>txtContent01</td><td><ix:Editor ID="txtContent01" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" CommandName="save" OnClick="btnSubmit_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
