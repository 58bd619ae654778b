<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.orders_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>订单</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>OrderNo</td><td><asp:TextBox ID="txtOrderNo" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnUsername" runat="server" /></td></tr>
            <tr><td>Username</td><td><asp:Literal ID="ltlUsername" runat="server" /></td></tr>
            <tr><td>ActGoodsAccount</td><td><asp:TextBox ID="txtActGoodsAccount" runat="server" /></td></tr>
            <tr><td>ActDeliveryFee</td><td><asp:TextBox ID="txtActDeliveryFee" runat="server" /></td></tr>
            <tr><td>ActOrderAccount</td><td><asp:TextBox ID="txtActOrderAccount" runat="server" /></td></tr>
            <tr><td>ActTax</td><td><asp:TextBox ID="txtActTax" runat="server" /></td></tr>
            <tr><td>ActConsumePoint</td><td><asp:TextBox ID="txtActConsumePoint" runat="server" /></td></tr>
            <tr><td>ActReturnPoint</td><td><asp:TextBox ID="txtActReturnPoint" runat="server" /></td></tr>
            <tr><td>ddlActDeliveryMethod</td><td><asp:DropDownList ID="ddlActDeliveryMethod" runat="server" /></td></tr>
            <tr><td>ddlActPaymentMethod</td><td><asp:DropDownList ID="ddlActPaymentMethod" runat="server" /></td></tr>
            <tr><td>ddlOrderState</td><td><asp:DropDownList ID="ddlOrderState" runat="server" /></td></tr>
            <tr><td>ddlDeliveryState</td><td><asp:DropDownList ID="ddlDeliveryState" runat="server" /></td></tr>
            <tr><td>ddlPaymentState</td><td><asp:DropDownList ID="ddlPaymentState" runat="server" /></td></tr>
            <tr><td>AdminRemark</td><td><asp:TextBox ID="txtAdminRemark" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>GoodsAccount</td><td><asp:TextBox ID="txtGoodsAccount" runat="server" /></td></tr>
            <tr><td>DeliveryFee</td><td><asp:TextBox ID="txtDeliveryFee" runat="server" /></td></tr>
            <tr><td>Tax</td><td><asp:TextBox ID="txtTax" runat="server" /></td></tr>
            <tr><td>OrderAccount</td><td><asp:TextBox ID="txtOrderAccount" runat="server" /></td></tr>
            <tr><td>ConsumePoint</td><td><asp:TextBox ID="txtConsumePoint" runat="server" /></td></tr>
            <tr><td>ReturnPoint</td><td><asp:TextBox ID="txtReturnPoint" runat="server" /></td></tr>
            <tr><td>ddlPaymentMethod</td><td><asp:DropDownList ID="ddlPaymentMethod" runat="server" /></td></tr>
            <tr><td>ddlDeliveryMethod</td><td><asp:DropDownList ID="ddlDeliveryMethod" runat="server" /></td></tr>
            <tr><td>ChnName</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>regionAddr</td><td><Oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
            <tr><td>Addr</td><td><asp:TextBox ID="txtAddr" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>ZipCode</td><td><asp:TextBox ID="txtZipCode" runat="server" /></td></tr>
            <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
            <tr><td>MPhone</td><td><asp:TextBox ID="txtMPhone" runat="server" /></td></tr>
            <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>UserRemark</td><td><asp:TextBox ID="txtUserRemark" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>NeedInvoice</td><td><asp:CheckBox ID="chkNeedInvoice" runat="server" /></td></tr>
            <tr><td>InvoiceTitle</td><td><asp:TextBox ID="txtInvoiceTitle" runat="server" /></td></tr>
            <tr><td>商品</td><td><table border="1"><tr><th>ProductID</th><th>ProductName</th><th>ProductPrice</th><th>Num</th></tr><asp:Repeater ID="rpt" runat="server"><ItemTemplate><tr><td><%# Eval("ProductID") %></td><td><%# Eval("ProductName") %></td><td><%# Eval("ProductPrice") %></td><td><%# Eval("Num") %></td></tr></ItemTemplate></asp:Repeater></table></td></tr>
            <tr><td>Enable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>InputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存并返回" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
