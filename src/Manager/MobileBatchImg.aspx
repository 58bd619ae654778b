<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.MobileBatchImg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>手机图片批量转换</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <table>
            <tr><td>产品列表</td><td><asp:TextBox ID="txtProductListW" runat="server" /> X <asp:TextBox ID="txtProductListH" runat="server" /></td></tr>
            <tr><td>产品详细</td><td><asp:TextBox ID="txtProductDetailW" runat="server" /> X <asp:TextBox ID="txtProductDetailH" runat="server" /></td></tr>
            <tr><td>资讯列表</td><td><asp:TextBox ID="txtNewsListW" runat="server" /> X <asp:TextBox ID="txtNewsListH" runat="server" /></td></tr>
            <tr><td>帮助列表</td><td><asp:TextBox ID="txtHelpListW" runat="server" /> X <asp:TextBox ID="txtHelpListH" runat="server" /></td></tr>
            <tr><td>招商加盟列表</td><td><asp:TextBox ID="txtAgentListW" runat="server" /> X <asp:TextBox ID="txtAgentListH" runat="server" /></td></tr>
            <tr><td>方案列表</td><td><asp:TextBox ID="txtProjectListW" runat="server" /> X <asp:TextBox ID="txtProjectListH" runat="server" /></td></tr>
            <tr><td>方案详细</td><td><asp:TextBox ID="txtProjectDetailW" runat="server" /> X <asp:TextBox ID="txtProjectDetailH" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存并生成" OnClick="btnSave_Click" /></td></tr>
        </table>
        <div id="progress"></div>
        <script>
            function Start() { next(true); }
            function next(first) {
                var x = new XMLHttpRequest();
                x.open("GET", "MobileBatchImg_exporting.aspx?ids=4,5,12,253,277&SelectCount=10" + (first ? "&checkOneLoad=true" : "") + "&t=" + new Date().getTime());
                x.onload = function () {
                    var r = JSON.parse(x.responseText);
                    document.getElementById("progress").innerHTML = r.State == "generation" ? r.Title + ": " + r.RecordSetDill + "/" + r.RecordSetSum : r.State;
                    if (r.State == "generation") next(false);
                };
                x.send();
            }
        </script>
    </form>
</body>
</html>
