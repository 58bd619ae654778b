<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXSource" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信素材管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>类型：<asp:DropDownList ID="ddlColumnID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="initchange">
            <asp:ListItem Value="mpnews" Text="图文" /><asp:ListItem Value="image" Text="图片" /></asp:DropDownList></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>标题</th><th>预览</th><th>MediaID</th><th>时间</th><th>过期</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("Title") %></td><td><%# GetMsg(Eval("MediaType").ToString(), Eval("ID").ToString(), Eval("Content").ToString()) %></td><td><%# Eval("MediaID") %></td><td><%# Eval("InputTime") %></td><td><%# Eval("OverdueTime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="7">暂无记录。</td></tr>
        </table>
        <p><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定删除选中项？');">删除</asp:LinkButton></p>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <div style="display:none">
            <div id="newTemp" runat="server"><div class="news"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a><p>{$ShortDesc$}</p></div></div>
            <div id="newsTemp" runat="server"><div class="{$class$}"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a></div></div>
        </div>
    </form>
</body>
</html>
