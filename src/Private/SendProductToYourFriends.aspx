<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.Private_SendProductToYourFriends" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>推荐产品给朋友</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td><asp:Literal ID="ltlImg" runat="server" /></td><td><asp:Literal ID="ltlA" runat="server" /><asp:Literal ID="ltlTitleInfo" runat="server" /><br /><asp:Literal ID="ltlContent" runat="server" /></td></tr>
</table>
<table>
<tr><td>朋友的邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写电子邮件" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w\.\-\+]+@[\w\-]+(\.[\w\-]+)+$" ErrorMessage="电子邮件格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>标题：</td><td><asp:TextBox ID="txtSubject" runat="server" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSubject" ErrorMessage="请填写标题" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>留言：</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
</table>
<div id="cntrVerCode" runat="server">验证码：<asp:TextBox ID="txtVerCode" runat="server" MaxLength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></div>
<asp:Button ID="btnSubmit" runat="server" Text="发送" OnClick="btnSubmit_Click" />
</form>
</body>
</html>
