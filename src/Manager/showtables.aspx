<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.showtable" %>
<%@ Import Namespace="System.Collections.Generic" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导入数据</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>字段：<%= Fields %></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><asp:Repeater ID="rptHeader" runat="server"><ItemTemplate><th><%# GetHead(Container) %></th></ItemTemplate></asp:Repeater></tr>
            <asp:Repeater ID="rptMain" runat="server" OnItemDataBound="rptContent_ItemDataBound">
                <ItemTemplate>
                    <tr><asp:Repeater ID="rptHeaderMain" runat="server"><ItemTemplate><td><%# GetValue((KeyValuePair<string, object>)Container.DataItem) %></td></ItemTemplate></asp:Repeater></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td>暂无记录。</td></tr>
        </table>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
    </form>
</body>
</html>
