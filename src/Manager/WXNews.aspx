<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXNews" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信群发图文消息</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>公众帐号</td><td><asp:DropDownList ID="ddlColumnID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="initchange" /></td></tr>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>分组</td><td><asp:ListBox ID="listgroup" runat="server" SelectionMode="Multiple" Rows="5" /> <asp:CheckBox ID="checkall" runat="server" Text="发送给全部关注者" /></td></tr>
            <tr><td>图文</td><td><asp:HiddenField ID="hdContent" runat="server" />
                <textarea name="hdnAllContent" rows="6" cols="80"><%= HttpUtility.HtmlEncode(hdContent.Value) %></textarea>
                <br />（每篇：标题$#$作者$#$图片$#$封面(true/false)$#$摘要$#$内容$#$链接；多篇之间用 $##||$ 分隔，多篇时不含摘要）</td></tr>
            <tr><td>时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="群发" OnClick="btnSubmit_Click" /> <a href="WXNews_lite.aspx" target="_blank">选择图文</a> <a href="WXGroupSendLog.aspx">群发记录</a></td></tr>
        </table>
    </form>
</body>
</html>
