<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.MyFaq" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>加盟申请</h1>
<form id="form1" runat="server">
<asp:Panel ID="Panel1" runat="server"><p><%= InputTime %></p><div><%= ShortDesc %></div></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><p>您还没有提交加盟申请。</p></asp:Panel>
</form>
</body>
</html>
