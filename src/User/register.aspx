<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_Register" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员注册</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<form id="formRegister" method="post" action="/user/RegisterPost.aspx">
<input type="hidden" name="code" value="<%= Server.HtmlEncode(Code) %>" />
<table>
<tr><td>用户名：</td><td><input type="text" name="txtUsername" maxlength="50" /></td></tr>
<tr><td>密码：</td><td><input type="password" name="txtPin" maxlength="50" /></td></tr>
<tr><td>确认密码：</td><td><input type="password" name="txtConfirmPin" maxlength="50" /></td></tr>
<tr><td>E-mail：</td><td><input type="text" name="txtEmail" maxlength="100" /></td></tr>
<tr><td>姓名：</td><td><input type="text" name="txtChnName" maxlength="50" /></td></tr>
<tr><td>会员类型：</td><td><%= GetUserHtml() %></td></tr>
<tr><td>行业：</td><td><%= GetIndustryHtml() %></td></tr>
<tr><td>职位：</td><td><%= GetPositionHtml() %></td></tr>
<tr><td>学历：</td><td><%= GetEduHtml() %></td></tr>
<tr><td>所在地区：</td><td><oran:ChinaRegion ID="region1" runat="server" /></td></tr>
<% if (IXTEZO.OConfig.GlobalConfig.EnableVerifyCode) { %><tr><td>验证码：</td><td><input type="text" name="txtVerCode" maxlength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" /></td></tr><% } %>
<tr><td></td><td><input type="submit" name="btnRegister" value="注册" /></td></tr>
</table>
</form>
<div style="display:none"><uc:Loc ID="uc_UserLoc_2" runat="server" /></div>
</body>
</html>
