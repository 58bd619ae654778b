<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.User.Announcement" %>
<ul class="announcements">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate><li><a href="/user/User_Announcement.aspx"><%# Eval("Title") %></a></li></ItemTemplate></asp:Repeater>
</ul>
<p id="nodata" runat="server" visible="false">暂无公告。</p>
