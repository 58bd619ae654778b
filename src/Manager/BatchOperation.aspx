<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.BatchOperation" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>BatchOperation</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>TextBox1</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" />
    </form>
</body>
</html>
