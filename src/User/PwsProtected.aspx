<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.PwsProtected" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>密码保护</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table>
<tr><td>现用密码：</td><td><asp:TextBox ID="txtOldPin" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtOldPin" ErrorMessage="请填写现用密码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>安全问题：</td><td><asp:TextBox ID="txtSecQus" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtSecQus" ErrorMessage="请填写安全问题" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>问题答案：</td><td><asp:TextBox ID="txtSecAsr" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSecAsr" ErrorMessage="请填写答案" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr id="trVerCode" runat="server"><td>验证码：</td><td><asp:TextBox ID="txtVerCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
