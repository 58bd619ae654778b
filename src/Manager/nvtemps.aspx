<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.manager.nvtemps" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择模版</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3><%= Title %></h3>
        <ul>
            <asp:Repeater ID="rpt" runat="server">
                <ItemTemplate><li><a href="javascript:void(0)" data-name="<%# Eval("Key") %>" data-path="<%# ((System.Collections.Hashtable)Eval("Value"))["Path"] %>"><%# Eval("Key") %></a></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <div id="getTemp" runat="server"><a href="SearchColumnTemplates.aspx">获取更多模版</a></div>
    </form>
</body>
</html>
