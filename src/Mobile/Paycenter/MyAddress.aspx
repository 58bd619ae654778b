<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.User_MyAddress" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>我的收货地址</title></head>
<body>
<form id="form1" runat="server">
<h1>我的收货地址</h1>
<table id="tbAddr">
<asp:Repeater ID="rpt" runat="server">
<ItemTemplate>
<tr class="addr"><td><%# Eval("ChnName") %><br /><%# Eval("Province") %> <%# Eval("City") %> <%# Eval("Address") %> <%# Eval("ZipCode") %><%# Eval(TEL_COLUMN_TITLE) %></td>
<td><asp:LinkButton ID="lnkUpldate" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="lnkUpldate_Click" Text="修改" />
<asp:LinkButton ID="lnkDel" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="lnkDel_Click" Text="删除" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<h2 id="formTitle" runat="server">新增收货人地址</h2>
<asp:HiddenField ID="hdnOID" runat="server" />
<div id="pAddrTools" runat="server"><table>
<tr><td>收货人</td><td><asp:TextBox ID="txtAddrName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtAddrName" ErrorMessage="请填写收货人" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>地区</td><td><oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtAddrAddr" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtAddrAddr" ErrorMessage="请填写地址" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="txtAddrZip" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtAddrMobile" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddrMobile" ErrorMessage="请填写手机" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtAddrMobile" ValidationExpression="^\d{11}$" ErrorMessage="手机号码格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txtAddrTel" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkAddNewAddr" runat="server" Visible="false" /><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
</table></div>
</form>
</body>
</html>
