<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.usergroup_edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会员组</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>KeyName</td><td><asp:TextBox ID="txtKeyName" runat="server" /></td></tr>
            <tr><td>PhotoName</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdPhoto" runat="server" /></td></tr>
            <tr><td>Discount</td><td><asp:TextBox ID="txtDiscount" runat="server" /></td></tr>
            <tr><td>pPermIDs</td><td><asp:TextBox ID="txtpPermIDs" runat="server" /></td></tr>
            <tr><td>ShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>Enable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>InputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
