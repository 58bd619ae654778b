<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.subsite_info_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>subsite_info_edit</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtDomain</td><td><asp:TextBox ID="txtDomain" runat="server" /></td></tr>
            <tr><td>txtFromTime</td><td><asp:TextBox ID="txtFromTime" runat="server" /></td></tr>
            <tr><td>txtToTime</td><td><asp:TextBox ID="txtToTime" runat="server" /></td></tr>
            <tr><td>txtContactInfo</td><td><asp:TextBox ID="txtContactInfo" runat="server" /></td></tr>
            <tr><td>subtitle</td><td><asp:TextBox ID="subtitle" runat="server" /></td></tr>
            <tr><td>subkeyword</td><td><asp:TextBox ID="subkeyword" runat="server" /></td></tr>
            <tr><td>subDescription</td><td><asp:TextBox ID="subDescription" runat="server" /></td></tr>
            <tr><td>txtChnName</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>txtEmail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>txtCompName</td><td><asp:TextBox ID="txtCompName" runat="server" /></td></tr>
            <tr><td>txtMPhone</td><td><asp:TextBox ID="txtMPhone" runat="server" /></td></tr>
            <tr><td>txtPhone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
            <tr><td>txtFax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>txtAddr</td><td><asp:TextBox ID="txtAddr" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="btnSave" CommandName="save" OnClick="btnSubmit_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
