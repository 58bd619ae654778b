<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_GetPassword_email" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<form id="form1" runat="server">
<table><tr><td>E-mail：</td><td><asp:TextBox ID="txtEmail" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator99" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写E-mail" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^\S+@\S+\.\S+$" ErrorMessage="E-mail 格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>验证码：</td><td><asp:TextBox ID="txtVerCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnNext" runat="server" Text="下一步" OnClick="btnNext_Click" /></td></tr></table>
</form>
</body>
</html>
