<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.nvcontrols_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>NV控件</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtMark</td><td><asp:TextBox ID="txtMark" runat="server" /></td></tr>
            <tr><td>ddlTemplateType</td><td><asp:DropDownList ID="ddlTemplateType" runat="server"><asp:ListItem Value="0">代码</asp:ListItem><asp:ListItem Value="1">可视化</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>txtSQL</td><td><asp:TextBox ID="txtSQL" runat="server" /></td></tr>
            <tr><td>hdThumbnail</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
            <tr><td>txtContent01</td><td><ix:Editor ID="txtContent01" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" CommandName="save" OnClick="btnSubmit_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
