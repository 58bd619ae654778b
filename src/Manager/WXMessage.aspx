<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXMessage" %>
<%@ Register TagPrefix="ux" TagName="XuanZe" Src="~/UserControls/TemplateResource/XuanZe.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>回复微信关注者</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>回复类型</td><td><asp:DropDownList ID="ddlMode" runat="server"><asp:ListItem Value="1" Text="文本" /><asp:ListItem Value="2" Text="图文" /></asp:DropDownList></td></tr>
            <tr><td>文本</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>图文</td><td><ux:XuanZe ID="XZ" runat="server" /></td></tr>
            <tr><td>时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="回复" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
        <table border="1" cellspacing="0" cellpadding="4">
            <asp:Repeater ID="rptMain" runat="server" OnItemDataBound="rptData_ItemDataBound">
                <ItemTemplate>
                    <tr><td><%# getUsername(Eval("UID").ToString()) %></td><td><div id="div" runat="server"><%# GetMsg(Eval("RMsgType"), Eval("RMessage")) %></div></td><td><%# Eval("InputTime") %></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr id="noItemYet" runat="server" visible="false"><td colspan="3">暂无记录。</td></tr>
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
