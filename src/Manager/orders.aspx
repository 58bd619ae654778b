<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.orders" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>订单</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p><a href="order_export.aspx">导出订单</a> <a href="order_return_receipt.aspx">满意度</a> <a href="delivery_method.aspx">送货方式</a></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>OrderNo</th><th>UserName</th><th>OrderAccount</th><th>OrderState</th><th>PaymentState</th><th>DeliveryState</th><th>PaymentMethod</th><th>DeliveryMethod</th><th>Address</th><th>InputTime</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("OrderNo") %></td><td><%# Eval("UserName") %></td><td><%# Eval("ActOrderAccount") %></td><td><%# GetOrderState(Eval("OrderState").ToString()) %></td><td><%# GetPayState(Eval("PayState").ToString()) %></td><td><%# GetDeliveryState(Eval("DeliveryState").ToString()) %></td><td><%# GetPaymentMethod(Eval("ActPayMethod").ToString()) %></td><td><%# GetDeliveryMethod(Eval("ActDeliveryMethod").ToString()) %></td><td><%# GetAddress(Eval("Province").ToString(), Eval("City").ToString(), Eval("Address").ToString()) %></td><td><%# Eval("InputTime") %></td><td><a href="orders_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="13">暂无记录。</td></tr>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="del" OnClick="LinkButton_Click" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
        </p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
