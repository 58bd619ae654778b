<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.ChangePws" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table>
<tr><td>现用密码：</td><td><asp:TextBox ID="txtOldPin" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPin" ErrorMessage="请填写现用密码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="txtNewPin" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtNewPin" ErrorMessage="请填写新密码" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtNewPin" ValidationExpression="^.{6,50}$" ErrorMessage="密码为 6-50 个字符" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox ID="txtConfirmPin" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPin" ControlToCompare="txtNewPin" ErrorMessage="两次输入的密码不一致" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr id="trVerCode" runat="server"><td>验证码：</td><td><asp:TextBox ID="txtVerCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
