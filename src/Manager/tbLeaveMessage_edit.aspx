<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tbLeaveMessage_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>tbLeaveMessage_edit</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>txtManagerReply</td><td><asp:TextBox ID="txtManagerReply" runat="server" /></td></tr>
            <tr><td>KongJian</td><td><asp:PlaceHolder ID="KongJian" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="btnSave" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
