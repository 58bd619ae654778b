<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_PayDirect" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>直接付款</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table>
<tr><td>付款人：</td><td><asp:TextBox ID="txtChnName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtChnName" ErrorMessage="请填写付款人" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtMobilePhone" runat="server" /></td></tr>
<tr><td>业务员：</td><td><asp:TextBox ID="txtSalesManName" runat="server" /></td></tr>
<tr><td>金额：</td><td><asp:TextBox ID="txtMoney" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtMoney" ErrorMessage="请填写金额" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>用途：</td><td><asp:TextBox ID="txtUse" runat="server" /></td></tr>
<tr><td>E-mail：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>支付方式：</td><td><label><input type="radio" name="paymentmethod" value="alipay" checked="checked" /> 支付宝</label> <label><input type="radio" name="paymentmethod" value="99bill" /> 快钱</label></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="下一步" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
