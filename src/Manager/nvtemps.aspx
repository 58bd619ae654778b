<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.manager.nvtemps" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择模版</title>
    <script type="text/javascript">
        // Puts the chosen template's name into the editor's field named by ?field= (and its shown value), then closes.
        function choose(a) {
            var field = new URLSearchParams(location.search).get("field"), d = window.opener.document, name = a.getAttribute("data-name");
            d.getElementById(field).value = name;
            d.getElementById(field + "_t").textContent = name;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3><%= Title %></h3>
        <ul>
            <asp:Repeater ID="rpt" runat="server">
                <ItemTemplate><li><a href="javascript:void(0)" onclick="choose(this)" data-name="<%# Eval("Key") %>" data-path="<%# ((System.Collections.Hashtable)Eval("Value"))["Path"] %>"><%# Eval("Key") %></a></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <div id="getTemp" runat="server"><a href="SearchColumnTemplates.aspx">获取更多模版</a></div>
    </form>
</body>
</html>
