<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.BatchReplacement" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>BatchReplacement</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>ddlTabName</td><td><asp:DropDownList ID="ddlTabName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTabName_SelectedIndexChanged" /></td></tr>
            <tr><td>ddlColumnName</td><td><asp:DropDownList ID="ddlColumnName" runat="server" /></td></tr>
        </table>
    </form>
</body>
</html>
