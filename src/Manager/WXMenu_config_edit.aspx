<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXMenu_config_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信自定义菜单</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>上级</td><td><select name="ddlColumns"><option value="0">一级目录</option>
                <asp:Repeater ID="rpt" runat="server"><ItemTemplate><option value="<%# Eval("ID") %>"<%# (string)Eval("ID") == _ParentID ? " selected=\"selected\"" : "" %>><%# Eval("Title") %></option></ItemTemplate></asp:Repeater>
            </select></td></tr>
            <tr><td>类型</td><td><asp:DropDownList ID="ddltype" runat="server"><asp:ListItem Value="click" Text="点击[Click]" /><asp:ListItem Value="view" Text="查看[View]" /></asp:DropDownList></td></tr>
            <tr><td>关联KEY</td><td><asp:TextBox ID="txtKey" runat="server" /> <asp:DropDownList ID="ddlclick" runat="server" onchange="document.getElementById('txtKey').value=this.value;" /></td></tr>
            <tr><td>链接地址[View]</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
