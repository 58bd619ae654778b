<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="IXTEZO.Web.Manager.home_cs" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站管理后台</title>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td colspan="2">
                    网站管理后台 <span class="version">版本 <%= Version %></span>
                    | <%= IXTEZO.OSession.Admin.Username %>
                    | <a href="/iindex.aspx" target="main">账户管理</a>
                    <% if (IsShowDocument) { %>| <a href="<%= DocumentPath %>" target="_blank">在线文档</a><% } %>
                    | <a href="admin_logout.aspx">退出</a>
                </td>
            </tr>
            <tr>
                <td valign="top" width="200">
                    <ul class="menu">
                    <asp:Repeater ID="rpt" runat="server" OnItemDataBound="rptContent_ItemDataBound">
                        <ItemTemplate>
                            <li class="<%# Eval("CssClass") %>"><%# Eval("Title") %>
                                <ul>
                                <asp:Repeater ID="rptContentSon" runat="server">
                                    <ItemTemplate>
                                        <li><a href="<%# Eval("URL") %>" target="<%# string.IsNullOrEmpty(Eval("OpenMethod") as string) ? "main" : Eval("OpenMethod") %>"><%# Eval("Title") %></a></li>
                                    </ItemTemplate>
                                </asp:Repeater>
                                </ul>
                            </li>
                        </ItemTemplate>
                    </asp:Repeater>
                    </ul>
                </td>
                <td valign="top">
                    <iframe name="main" src="<%= FramePath %>.aspx" width="100%" height="600" frameborder="0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
