<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.helpModification" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>帮助快速修改</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td></td><td></td></tr>
        </table>
    </form>
</body>
</html>
