<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.UnBookEmail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>退订邮件</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>退订原因：</td><td>
<asp:Repeater ID="rpt" runat="server">
<ItemTemplate><label><input type="radio" name="reason" value="<%# Eval("Reason") %>" onclick="document.getElementById('txtReason').value=this.value" /><%# Eval("Reason") %></label><br /></ItemTemplate>
</asp:Repeater>
<textarea id="txtReason" runat="server" rows="4" cols="40"></textarea></td></tr>
<tr><td>电子邮件：</td><td><input type="text" id="txtEmail" runat="server" maxlength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写电子邮件" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w\.\-\+]+@[\w\-]+(\.[\w\-]+)+$" ErrorMessage="电子邮件格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="退订" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</body>
</html>
