<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.ImportedProjectColumnAttribute" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>导入属性</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:DropDownList ID="ddlColumns" runat="server" onchange="document.getElementById('hdnSelectedColumn').value=this.value;" /><asp:HiddenField ID="hdnSelectedColumn" runat="server" />
            <asp:Button ID="btnColumn" runat="server" Text="查看" OnClick="ddlColumns_SelectedIndexChanged" /></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <asp:Repeater ID="RptProjectColumnAttribute" runat="server">
                <ItemTemplate><tr><td><input type="checkbox" name="ids" value="<%# Eval("ID") %>" /></td><td><%# Eval("Title") %></td><td><%# Eval("ControlType") %></td></tr></ItemTemplate>
            </asp:Repeater>
        </table>
        <p><asp:Label ID="lab" runat="server" Text="暂无属性" /></p>
        <p><asp:CheckBox ID="isTongbu" runat="server" Text="同步" /> <asp:Button ID="btnSave" runat="server" Text="导入" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
