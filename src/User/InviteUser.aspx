<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.InviteUser" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>发送邀请注册邮件</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table>
<tr><td>好友邮箱（多个用逗号分隔）：</td><td><textarea id="txtBatchTo" runat="server" rows="3" cols="50"></textarea>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBatchTo" ErrorMessage="请填写好友邮箱" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtBatchTo" ValidationExpression="^[\s\S]*@[\s\S]*$" ErrorMessage="邮箱格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>邀请内容：</td><td><textarea id="txtBody" runat="server" rows="5" cols="50"></textarea></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="发送" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
