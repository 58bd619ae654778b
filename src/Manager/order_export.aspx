<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.order_export" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导出订单</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="cur" runat="server" />
        <table>
            <tr><td>订单状态</td><td><asp:DropDownList ID="ddlOrderState" runat="server" /></td></tr>
            <tr><td>付款状态</td><td><asp:DropDownList ID="ddlPaymentState" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="导出" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
