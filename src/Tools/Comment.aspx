<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Tools.Comment" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>评论列表</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="rpt" runat="server">
<HeaderTemplate><table border="1"><tr><th>用户</th><th>评论</th><th>回复</th><th>时间</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("UserName") %></td><td><%# Eval("Content") %></td><td><%# Eval("FeedBack") %></td><td><%# Eval("InputTime", "{0:yyyy-MM-dd HH:mm}") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div id="nodata" runat="server" visible="false">暂无评论</div>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</body>
</html>
