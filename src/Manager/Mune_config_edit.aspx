<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.Mune_config_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导航编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtReTitle</td><td><asp:TextBox ID="txtReTitle" runat="server" /></td></tr>
            <tr><td>ddltype</td><td><asp:DropDownList ID="ddltype" runat="server"><asp:ListItem Value="1">头部</asp:ListItem><asp:ListItem Value="2">底部</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>txtURL</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>openF</td><td><asp:DropDownList ID="openF" runat="server"><asp:ListItem Value="_self">本窗口</asp:ListItem><asp:ListItem Value="_blank">新窗口</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>chkIsRel</td><td><asp:CheckBox ID="chkIsRel" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>txtCssName</td><td><asp:TextBox ID="txtCssName" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
            <tr><td>上级(头部)</td><td><select name="ddlColumns"><option value="0">顶级</option><asp:Repeater ID="rpt" runat="server"><ItemTemplate><option value="<%# Eval("OID") %>"><%# Eval("Title") %></option></ItemTemplate></asp:Repeater></select></td></tr>
            <tr><td>上级(底部)</td><td><select name="ddlColumns01"><option value="0">顶级</option><asp:Repeater ID="rpt01" runat="server"><ItemTemplate><option value="<%# Eval("OID") %>"><%# Eval("Title") %></option></ItemTemplate></asp:Repeater></select></td></tr>
        </table>
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
