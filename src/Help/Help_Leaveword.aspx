<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Help.Help_Leaveword" %>
<%@ Register Src="~/UserControls/Common/LocL.ascx" TagPrefix="uc" TagName="LocL" %>
<%@ Register Src="~/UserControls/Help/Columns.ascx" TagPrefix="uc" TagName="HelpColumns" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>在线留言</title>
</head>
<body>
<form id="form1" runat="server">
<uc:LocL ID="ucLocR_1" runat="server" />
<table>
<tr>
<td valign="top"><uc:HelpColumns ID="ucHelpColumns" runat="server" /></td>
<td valign="top">
<h2>留言列表</h2>
<asp:Repeater ID="rt" runat="server">
<HeaderTemplate><table border="1"><tr><th>联系人</th><th>留言</th><th>时间</th><th>状态</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Contact") %></td><td><%# Eval("Content") %></td><td><%# Eval("InputTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("Category") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<oran:OranPager ID="pagerMain" runat="server" />
<h2>我要留言</h2>
<input type="hidden" id="txtTitle" runat="server" />
<table>
<tr><td>联系人：</td><td><input type="text" id="txtContact" runat="server" maxlength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtContact" ErrorMessage="请填写联系人" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel1" runat="server" Columns="4" MaxLength="4" />-<asp:TextBox ID="txtTel2" runat="server" Columns="8" MaxLength="8" />-<asp:TextBox ID="txtTel3" runat="server" Columns="5" MaxLength="5" /></td></tr>
<tr><td>手机：</td><td><input type="text" id="txtMobileNo" runat="server" maxlength="20" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtMobileNo" ErrorMessage="请填写手机号码" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtMobileNo" ValidationExpression="^1\d{10}$" ErrorMessage="手机号码格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电子邮件：</td><td><input type="text" id="txtEmail" runat="server" maxlength="100" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w\.\-]+@[\w\-]+(\.[\w\-]+)+$" ErrorMessage="电子邮件格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>留言内容：</td><td><textarea id="txtContent" runat="server" rows="6" cols="50"></textarea>
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtContent" ErrorMessage="请填写留言内容" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr id="cntrVerCode" runat="server"><td>验证码：</td><td><input type="text" id="txtVerCode" runat="server" maxlength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交留言" OnClick="btnSubmit_Click" /></td></tr>
</table>
</td>
</tr>
</table>
</form>
</body>
</html>
