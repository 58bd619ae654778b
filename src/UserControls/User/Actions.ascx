<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.User.Actions" %>
<ul class="user-actions">
<li><a href="/user/">会员中心首页</a></li>
<li><a href="/user/user_baseinfor.aspx">个人资料</a></li>
<li><a href="/user/User_ChangePws.aspx">修改密码</a></li>
<li><a href="/user/PwsProtected.aspx">密码保护</a></li>
<li><a href="/user/MyAddress.aspx">收货地址</a></li>
<li><a href="/user/Orderlist.aspx">我的订单</a></li>
<li><a href="/user/Chit.aspx">我的优惠券</a></li>
<li><a href="/user/PointLog.aspx">积分记录</a></li>
<li><a href="/user/MyFavorites.aspx">我的收藏</a></li>
<li><a href="/user/User_MyWishs.aspx">我的愿望</a></li>
<li><a href="/user/MyDownloads.aspx">我的下载</a></li>
<li><a href="/user/User_Faq.aspx">我的留言</a></li>
<li><a href="/user/User_Announcement.aspx">公告</a></li>
<li><a href="/user/InviteUser.aspx">邀请好友</a></li>
<li><a href="/user/login.aspx?action=logout">退出</a></li>
</ul>
<div id="divAgent" runat="server" visible="false"><a href="/user/UserOrder.aspx">代理商在线订购</a> <a href="/user/ListOrder.aspx">代理商订单</a></div>
