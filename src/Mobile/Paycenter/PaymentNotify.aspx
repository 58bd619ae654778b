<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.PaymentNotify" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>付款</title></head>
<body>
<h1 id="hPayInfo" runat="server"></h1>
<div id="divOrderSn" runat="server">
<p>订单号：<b class="orderno">{$order_sn$}</b> 应付金额：<b class="amount">{$amount$}</b> 元 时间：{$time$}</p>
<p>收货人：<span class="contact">{$contact$}</span> 电话：<span class="tel">{$tel$}</span> 地址：<span class="address">{$address$}</span></p>
<p>支付方式：<img src="{$icon_path$}" alt="" /> <span class="paytitle">{$title$}</span> {$short_desc$}</p>
<p class="pays">其他支付方式：{$pays$}</p>
</div>
<div id="txtdiv" runat="server">{$textid$}</div>
<div id="divOrderStateNotify" runat="server" visible="false">订单已提交，请尽快付款。</div>
<div id="divBtn" runat="server"><button type="button" class="{$class$}" title="{$title$}" value="{$value$}" onclick="{$click$}">{$title$}</button></div>
<%= SbKQ99BillParaHtml %>
</body>
</html>
