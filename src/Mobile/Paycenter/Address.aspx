<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Address" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>收货人信息</title></head>
<body>
<h1>收货人信息</h1>
<form id="aspnetForm" runat="server">
<p id="pAddrTools" runat="server" visible="false"><a href="/Mobile/Paycenter/Layer/User_MyAddress.aspx">从地址簿选择</a></p>
<table>
<tr><td>收货人</td><td><asp:TextBox ID="txtAddrName" runat="server" /></td></tr>
<tr><td>地区</td><td><oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtAddrAddr" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="txtAddrZip" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtAddrMobile" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddrMobile" ErrorMessage="请填写手机" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txtAddrTel" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^\S+@\S+\.\S+$" ErrorMessage="E-mail格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>订单备注</td><td><asp:TextBox ID="txtRef" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkAddNewAddr" runat="server" Visible="false" Text="保存到地址簿" /></td></tr>
<tr><td></td><td><asp:Button ID="btnPre" runat="server" Text="上一步" OnClick="btnPre_Click" CausesValidation="false" /> <asp:Button ID="btnNext" runat="server" Text="下一步" OnClick="btnNext_Click" /></td></tr>
</table>
</form>
</body>
</html>
