<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXMenu_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信自定义菜单</title>
</head>
<body>
    <form id="Form2" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>公众帐号：<asp:DropDownList ID="ddlColumnID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="initchange" />
            <a href="WXMenu_config_edit.aspx">添加菜单</a>
            <asp:LinkButton ID="update" runat="server" OnClick="btnHeader_Click">发布菜单到微信</asp:LinkButton>
            <asp:LinkButton ID="del" runat="server" OnClick="btnHeader_Click" OnClientClick="return confirm('确定删除微信上的菜单？');">删除微信上的菜单</asp:LinkButton></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>名称</th><th>上级</th><th>类型</th><th>KEY / URL</th><th>点击【占比】</th><th>启用</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server" OnItemDataBound="rptContent_ItemDataBound">
                <ItemTemplate><asp:PlaceHolder ID="phItem" runat="server"><tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# GetColumnTilte((string)Eval("PID")) %></td><td><%# GetMenuType((string)Eval("Type")) %></td><td><%# Eval("Key") %><%# Eval("URL") %></td><td><%# GetCount(Eval("Count").ToString()) %></td><td><%# Eval("Enable") %></td><td><a href="WXMenu_config_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                    </asp:PlaceHolder><asp:Repeater ID="rptContentSon" runat="server">
                        <ItemTemplate>
                            <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td>└ <%# Eval("Title") %></td><td><%# GetColumnTilte((string)Eval("PID")) %></td><td><%# GetMenuType((string)Eval("Type")) %></td><td><%# Eval("Key") %><%# Eval("URL") %></td><td><%# GetCount(Eval("Count").ToString()) %></td><td><%# Eval("Enable") %></td><td><a href="WXMenu_config_edit.aspx?oid=<%# Eval("ID") %>">修改</a></td></tr>
                        </ItemTemplate>
                    </asp:Repeater>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>
            <asp:LinkButton ID="lnkBtnEnable" runat="server" CommandName="enable" OnClick="LinkButton_Click">启用</asp:LinkButton>
            <asp:LinkButton ID="lnkBtnDisable" runat="server" CommandName="disable" OnClick="LinkButton_Click">禁用</asp:LinkButton>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton>
        </p>
    </form>
</body>
</html>
