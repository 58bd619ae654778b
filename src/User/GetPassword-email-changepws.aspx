<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.GetPassword_email_changepws" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>设置新密码</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<form id="form1" runat="server">
<table><tr><td>用户名：</td><td><asp:Literal ID="ltlUsername" runat="server" /></td></tr>
<tr><td>新密码：</td><td><asp:TextBox ID="txtNewPin" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNewPin" ValidationExpression="^.{6,50}$" ErrorMessage="密码为 6-50 个字符" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>确认新密码：</td><td><asp:TextBox ID="txtConfirmPin" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPin" ControlToCompare="txtNewPin" ErrorMessage="两次输入的密码不一致" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnNext" runat="server" Text="确定" OnClick="btnNext_Click" /></td></tr></table>
</form>
</body>
</html>
