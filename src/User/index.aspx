<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_Index" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Src="~/UserControls/User/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/UserControls/User/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<%@ Register Src="~/UserControls/User/Announcement.ascx" TagPrefix="uc" TagName="Announcement" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<uc:Header ID="uc_Header_1" runat="server" />
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<p><img src="<%= Avatar %>" alt="<%= AvatarAltText %>" width="100" /></p>
<table>
<tr><td>用户名：</td><td id="tdUsername"><%= Server.HtmlEncode(UserEnt.UserName) %></td></tr>
<tr><td>姓名：</td><td><%= Server.HtmlEncode(UserEnt.ChnName ?? "") %></td></tr>
<tr><td>E-mail：</td><td><%= Server.HtmlEncode(UserEnt.UserEmail ?? "") %></td></tr>
<tr><td>积分：</td><td><%= UserEnt.UserWealth %></td></tr>
<tr><td>登录次数：</td><td><%= UserEnt.UserLogins %></td></tr>
</table>
<h4 id="hNonpaymentOrders" runat="server">您有 {$order$} 个订单尚未付款，<a href="/user/Orderlist.aspx">查看</a></h4>
<uc:Announcement ID="uc_Announcement_1" runat="server" />
</td></tr></table>
<uc:Footer ID="uc_Footer_1" runat="server" />
</body>
</html>
