<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.Address" %>
<%@ Register Src="~/UserControls/Cart/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>填写收货人信息</title></head>
<body>
<uc:Loc ID="Loc_1" runat="server" />
<form id="aspnetForm" runat="server">
<p id="pAddrTools" runat="server" visible="false"><a href="/Paycenter/Layer/User_MyAddress.aspx" target="_blank">从地址簿选择</a></p>
<table>
<tr><td>收货人：</td><td><asp:TextBox ID="txtAddrName" runat="server" /></td></tr>
<tr><td>地区：</td><td><oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddrAddr" runat="server" /></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtAddrZip" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtAddrMobile" runat="server" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtAddrTel" runat="server" /></td></tr>
<tr><td>E-mail：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>发票：</td><td><asp:RadioButton ID="rdoNeedInvoiceNo" runat="server" GroupName="invoice" Text="不需要" Checked="true" /> <asp:RadioButton ID="rdoNeedInvoiceYes" runat="server" GroupName="invoice" Text="需要" /> 抬头 <asp:TextBox ID="txtInvoiceTitle" runat="server" /></td></tr>
<tr><td>订单备注：</td><td><asp:TextBox ID="txtRef" runat="server" /></td></tr>
<tr><td>优惠券密码：</td><td><asp:TextBox ID="txtCardPassword" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkAddNewAddr" runat="server" Visible="false" Text="保存到地址簿" /></td></tr>
<tr><td></td><td><asp:Button ID="btnPre" runat="server" Text="上一步" OnClick="btnPre_Click" /> <asp:Button ID="btnNext" runat="server" Text="下一步" OnClick="btnNext_Click" /></td></tr>
</table>
</form>
</body>
</html>
