<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Paycenter_EndingConfirm" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>确认收货</title></head>
<body>
<h1>确认收货</h1>
<form id="aspnetForm" runat="server">
<p id="pOrderInfo" runat="server">订单号：{$order_no$} 下单时间：{$input_time$} 状态：<img src="{$icon$}" alt="{$order_state$}" /> {$order_state$}</p>
<div id="tbAddrInfo" runat="server">收货人：{$chn_name$} {$province$} {$city$} {$addr$} {$zip_code$} 电话：{$tel$} 手机：{$mobile$} E-mail：{$email$}</div>
<div id="divPaymentInfo" runat="server">支付方式：<img src="{$icon$}" alt="" /> {$title$} {$short_desc$}</div>
<div id="divDeliveryInfo" runat="server">配送方式：<img src="{$icon$}" alt="" /> {$title$} {$short_desc$}</div>
<table id="tbProducts">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><%# Eval("ProductName") %> <%# Eval("ShortDesc") %></td><td><%# Eval("UserPrice", "{0:f2}") %></td><td><%# Eval("Num") %></td><td><%# Eval("PriceSum", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>订单金额：<span id="spOrderAmount" runat="server"></span> 元</p>
<h2>评价</h2>
<asp:Repeater ID="rptEndingColumn" runat="server"><ItemTemplate>
<label><input type="radio" name="endingcolumn" value='<%# Eval("ID") %>' /> <%# Eval("Title") %></label>
</ItemTemplate></asp:Repeater>
<p>备注：<asp:TextBox ID="txtEndingRemark" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="btnEnd" runat="server" Text="确认收货" OnClick="btnEnd_Click" />
</form>
</body>
</html>
