<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_GetPassword_question_username" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<form id="form1" runat="server">
<table><tr><td>用户名：</td><td><asp:TextBox ID="txtUsername" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator99" runat="server" ControlToValidate="txtUsername" ErrorMessage="请填写用户名" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnNext" runat="server" Text="下一步" OnClick="btnNext_Click" /></td></tr></table>
</form>
</body>
</html>
