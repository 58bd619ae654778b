<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXlogs" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信实时消息</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:SpanCurrentPosition ID="cur" runat="server" />
        <p>公众帐号：<asp:DropDownList ID="ddlWxUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="initchange" /></p>
        <p>方向：<input type="radio" id="hdsx_all" name="hdsx" value="hdsx_all" runat="server" />全部
            <input type="radio" id="hdsx_1" name="hdsx" value="1" runat="server" />收到
            <input type="radio" id="hdsx_0" name="hdsx" value="0" runat="server" />回复
            类型：<input type="radio" id="xxlx_all" name="xxlx" value="" runat="server" />全部
            <input type="radio" id="xxlx_wz" name="xxlx" value="text" runat="server" />文字
            <input type="radio" id="xxlx_tp" name="xxlx" value="news" runat="server" />图文
            <input type="radio" id="xxlx_yy" name="xxlx" value="view,click" runat="server" />菜单
            内容：<input type="text" id="msg" name="msg" runat="server" />
            <input type="submit" value="筛选" /></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th></th><th>ID</th><th>帐号</th><th>关注者</th><th>方向</th><th>类型</th><th>内容</th><th>时间</th><th>操作</th></tr>
            <asp:Repeater ID="rptMain" runat="server" OnItemDataBound="rptData_ItemDataBound">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="chkItem" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# getUsername(Eval("UID").ToString()) %></td><td><%# Eval("UserName") %></td><td><%# (bool)Eval("Form") ? "收到" : "回复" %></td><td><%# Eval("RMsgType") %></td><td><%# GetMsg(Eval("RMsgType"), Eval("RMessage")) %></td><td><%# Eval("InputTime") %></td>
                        <td><div id="div" runat="server"><a href="WXMessage.aspx?followid=<%# Eval("UserName") %>&amp;token=<%# Eval("UID") %>">回复</a></div></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server"><td colspan="9">暂无记录。</td></tr>
        </table>
        <Oran:IndexNavigator ID="pagerMain" runat="server" />
        <div style="display:none">
            <div id="newTemp" runat="server"><div class="news"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a><p>{$ShortDesc$}</p></div></div>
            <div id="newsTemp" runat="server"><div class="{$class$}"><a href="{$PageUrl$}"><img src="{$Img$}" alt="" /><b>{$Title$}</b></a></div></div>
            <div id="clickTemp" runat="server"></div>
            <div id="viewTemp" runat="server"></div>
            <div id="textTemp" runat="server"></div>
        </div>
    </form>
</body>
</html>
