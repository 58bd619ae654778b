<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.GetPassword" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<form id="form2" runat="server">
<p><asp:RadioButton ID="rdoByMail" runat="server" GroupName="way" Text="通过 E-mail 找回" Checked="true" /></p>
<p><asp:RadioButton ID="rdoBySecInfo" runat="server" GroupName="way" Text="通过安全问题找回" /></p>
<asp:Button ID="btnSubmit" runat="server" Text="下一步" OnClick="btnSubmit_Click" />
</form>
</body>
</html>
