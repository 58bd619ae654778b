<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.PayDirectConfirm" %>
<%@ Register Src="~/UserControls/Cart/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>直接付款</title></head>
<body>
<uc:Loc ID="Loc_1" runat="server" />
<h3 id="hPayInfo" runat="server" enableviewstate="false"></h3>
<div id="divOrderSn" runat="server" enableviewstate="false">
<p>订单号：<b class="orderno">{$order_sn$}</b> 付款金额：<b class="amount">{$amount$}</b> 元</p>
<p>付款人：<span class="contact">{$contact$}</span> 手机：<span class="tel">{$tel$}</span> 收款人：<span class="payee">{$payee$}</span> 用途：<span class="use">{$use$}</span></p>
<p>支付方式：<img src="{$icon_path$}" alt="" /> <span class="paytitle">{$title$}</span> {$short_desc$}</p>
</div>
<div id="div_str" runat="server"></div>
<div id="txtdiv" runat="server"></div>
<div id="divOrderStateNotify" runat="server" visible="false">订单已提交，请尽快付款。</div>
<div id="divBtn" runat="server" enableviewstate="false"><button type="button" class="{$class$}" title="{$title$}" value="{$value$}" onclick="{$click$}">{$title$}</button></div>
<form id="form1" runat="server"><asp:Button ID="btnConfirm" runat="server" Text="确认付款" OnClick="btnConfirm_Click" /></form>
<%= SbKQ99BillParaHtml %>
</body>
</html>
