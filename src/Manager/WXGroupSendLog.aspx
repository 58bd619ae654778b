<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXGroupSendLog" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信群发消息日志</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>公众帐号：<asp:DropDownList ID="ddlColumnID" runat="server" /></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>ID</th><th>分组</th><th>内容</th><th>时间</th></tr>
            <asp:Repeater ID="rptMain" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("ID") %></td><td><%# GetGroupName(Eval("GroupID").ToString()) %></td><td><%# GetMsg(Eval("Content").ToString()) %></td><td><%# Eval("InputTime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="4">暂无记录。</td></tr>
        </table>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <div style="display:none">
            <div id="newTemp" runat="server"><div class="news"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a><p>{$ShortDesc$}</p></div></div>
            <div id="newsTemp" runat="server"><div class="{$class$}"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a></div></div>
        </div>
    </form>
</body>
</html>
