<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.WXusers_edit" %>
<%@ Register TagPrefix="ux" TagName="XuanZe" Src="~/UserControls/TemplateResource/XuanZe.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>微信公众帐号</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>原始ID</td><td><asp:TextBox ID="txtBaseID" runat="server" /></td></tr>
            <tr><td>Token</td><td><asp:TextBox ID="txtToken" runat="server" /></td></tr>
            <tr><td>GUID</td><td><asp:Label ID="lblguid" runat="server" /></td></tr>
            <tr><td>AppID</td><td><asp:TextBox ID="txtAppid" runat="server" /></td></tr>
            <tr><td>AppSecret</td><td><asp:TextBox ID="txtAppSecret" runat="server" /></td></tr>
            <tr><td>第三方Token</td><td><asp:TextBox ID="txtTPToken" runat="server" /></td></tr>
            <tr><td>第三方URL</td><td><asp:TextBox ID="txtTPURL" runat="server" /></td></tr>
            <tr><td>关注回复</td><td><asp:DropDownList ID="ddlMode" runat="server"><asp:ListItem Value="1" Text="文本" /><asp:ListItem Value="2" Text="图文" /></asp:DropDownList></td></tr>
            <tr><td>文本</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>图文</td><td><ux:XuanZe ID="XZ" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" />
                <asp:Button ID="Button2" runat="server" Text="保存并继续" OnClick="btnSubmit_Click" />
                <span id="btnDel" runat="server"><asp:LinkButton ID="lnkDel" runat="server" OnClick="LinkButton_Click2" OnClientClick="return confirm('确定彻底删除？');">彻底删除</asp:LinkButton></span></td></tr>
        </table>
    </form>
</body>
</html>
