<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.SiteMaps_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>SiteMaps_edit</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>ddlColumns</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>txtURL</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>txtMURL</td><td><asp:TextBox ID="txtMURL" runat="server" /></td></tr>
            <tr><td>ddlPriority</td><td><asp:DropDownList ID="ddlPriority" runat="server"><asp:ListItem>1.0</asp:ListItem><asp:ListItem>0.8</asp:ListItem><asp:ListItem>0.5</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>ddlChangeFreq</td><td><asp:DropDownList ID="ddlChangeFreq" runat="server"><asp:ListItem>always</asp:ListItem><asp:ListItem>daily</asp:ListItem><asp:ListItem>weekly</asp:ListItem><asp:ListItem>monthly</asp:ListItem></asp:DropDownList></td></tr>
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
