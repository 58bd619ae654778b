<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXNews_lite" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信图文选择</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>栏目：<asp:DropDownList ID="checktypeinfo" runat="server" onchange="fillColumns(this.value)" />
            <select id="ddlColumns" name="ddlColumns"></select>
            <asp:HiddenField ID="hdnchecktype" runat="server" />
            <asp:HiddenField ID="hdnchecktypeinfo" runat="server" />
            <asp:HiddenField ID="hdnchecktypecolumn" runat="server" />
            <asp:HiddenField ID="hdnnewsColumns" runat="server" />
            <asp:HiddenField ID="hdnproductColumns" runat="server" />
            <asp:HiddenField ID="hdnprojectColumns" runat="server" />
            <asp:HiddenField ID="hdnagentColumns" runat="server" />
            <asp:HiddenField ID="hdnhelpColumns" runat="server" />
            <asp:Button ID="btnColumns" runat="server" Text="查看" OnClick="ddlColumns_SelectedIndexChanged" OnClientClick="return pick();" /></p>
        <script type="text/javascript">
            function fillColumns(type) {
                var h = document.getElementById('hdn' + type + 'Columns');
                document.getElementById('ddlColumns').innerHTML = h ? h.value : '';
            }
            function pick() {
                var t = document.getElementById('checktypeinfo').value;
                document.getElementById('hdnchecktype').value = t ? '0' : '1';
                document.getElementById('hdnchecktypeinfo').value = t;
                document.getElementById('hdnchecktypecolumn').value = document.getElementById('ddlColumns').value;
                return true;
            }
        </script>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>图片</th><th>链接</th><th>时间</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# Eval("PhotoPath") %></td><td><%# Eval("BaseURL") %></td><td><%# Eval("InputTime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <asp:Repeater ID="rptx" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkSite" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("title") %></td><td><%# Eval("photopath") %></td><td><%# Eval("pageurl") %></td><td><%# Eval("inputtime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="6">暂无记录。</td></tr>
        </table>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <p><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定彻底删除选中项？');">彻底删除</asp:LinkButton></p>
    </form>
</body>
</html>
