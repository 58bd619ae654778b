<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_MyAddress" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的收货地址</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table id="tbAddr">
<tr><th>收货人</th><th>地区</th><th>地址</th><th>邮编</th><th>联系电话</th><th></th></tr>
<asp:Repeater ID="rpt" runat="server">
<ItemTemplate>
<tr class="addr"><td><%# Eval("ChnName") %></td><td><%# Eval("Province") %> <%# Eval("City") %></td><td><%# Eval("Address") %></td><td><%# Eval("ZipCode") %></td><td><%# Eval(TEL_COLUMN_TITLE) %></td>
<td><asp:LinkButton ID="lnkUpldate" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="lnkUpldate_Click" Text="修改" />
<asp:LinkButton ID="lnkDel" runat="server" CommandArgument='<%# Eval("ID") %>' OnClick="lnkDel_Click" Text="删除" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<h4 id="formTitle" runat="server">新增收货地址</h4>
<asp:HiddenField ID="hdnOID" runat="server" />
<table>
<tr><td>收货人：</td><td><asp:TextBox ID="txtAddrName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAddrName" ErrorMessage="请填写收货人" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>地区：</td><td><oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddrAddr" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtAddrAddr" ErrorMessage="请填写地址" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtAddrZip" runat="server" /></td></tr>
<tr><td>E-mail：</td><td><asp:TextBox ID="txtAddrEmail" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtAddrMobile" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddrMobile" ErrorMessage="请填写手机" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtAddrMobile" ValidationExpression="^\d{11}$" ErrorMessage="手机号码格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel1" runat="server" Width="40" />-<asp:TextBox ID="txtTel2" runat="server" Width="80" />-<asp:TextBox ID="txtTel3" runat="server" Width="40" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
