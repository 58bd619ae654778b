<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.User.Loc" %>
<div class="loc"><a href="/">首页</a> &gt; <a href="/user/">会员中心</a><asp:Literal ID="ltl" runat="server" /></div>
