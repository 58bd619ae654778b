<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.SearchColumnTemplates" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>模版搜索</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:DropDownList ID="ddlColumnID" runat="server" /><asp:HiddenField ID="popid" runat="server" /></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>Title</th><th>URL</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="radio" name="temp" value="<%# Eval("ID") %>" onclick="document.getElementById('hdSelectTemp').value=this.value" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("URL") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <div id="noItemYet" runat="server">暂无记录。</div>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <p><asp:HiddenField ID="hdSelectTemp" runat="server" />
        </p>
    </form>
</body>
</html>
