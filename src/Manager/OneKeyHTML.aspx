<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.OneKeyHTML" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>一键生成静态页</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <ul>
            <asp:Repeater ID="rpt" runat="server">
                <ItemTemplate><li><label><input type="checkbox" name="ids" value="<%# GetID(Container) %>"<%# GetParentID(Container) %> /><%# Eval("Title") %></label></li></ItemTemplate>
            </asp:Repeater>
        </ul>
        <p><input type="button" value="生成" onclick="build()" /></p>
        <pre id="progress"></pre>
        <script type="text/javascript">
            function build() {
                var ids = []; var boxes = document.getElementsByName('ids');
                for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
                step('checkOneLoad=true&ids=' + encodeURIComponent(ids.join(',')));
            }
            function step(query) {
                var x = new XMLHttpRequest();
                x.open('GET', '/Manager/OneKeyLing.aspx?' + query, true);
                x.onload = function () {
                    document.getElementById('progress').textContent += x.responseText + '\n';
                    var r = JSON.parse(x.responseText);
                    if (r.State != 'complete' && r.State != 'nodata') step('');
                };
                x.send();
            }
        </script>
    </form>
</body>
</html>
