<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Index" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>会员中心</h1>
<form id="form1" runat="server">
<ul>
<li><a href="/Mobile/User/UserInfo.aspx">个人资料</a></li>
<li><a href="/Mobile/User/MyFaq.aspx">加盟申请</a></li>
<li><a href="/Mobile/User/Order.aspx">我的意向订单</a></li>
<li><a href="/Mobile/Paycenter/Orderlist.aspx">我的订单</a></li>
<li><a href="/Mobile/Paycenter/MyAddress.aspx">收货地址</a></li>
</ul>
<p><asp:LinkButton ID="LinkButton1" runat="server" Text="退出登录" OnClick="LinkButton1_Click" /></p>
</form>
</body>
</html>
