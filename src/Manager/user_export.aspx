<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.user_export" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>会员资料导出</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>会员组</td><td><asp:DropDownList ID="ddlUserGroup" runat="server" /></td></tr>
            <tr><td>激活</td><td><asp:RadioButtonList ID="radIsActive" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">全部</asp:ListItem><asp:ListItem Value="1">已激活</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>注册时间</td><td><asp:TextBox ID="txtRegisterStartDate" runat="server" /> - <asp:TextBox ID="txtRegisterEndDate" runat="server" /></td></tr>
            <tr><td>登录次数</td><td><asp:TextBox ID="txtLoginsFrom" runat="server" /> - <asp:TextBox ID="txtLoginsTo" runat="server" /></td></tr>
            <tr><td>最后登录</td><td><asp:TextBox ID="txtLastLoginFrom" runat="server" /> - <asp:TextBox ID="txtLastLoginTo" runat="server" /></td></tr>
            <tr><td>行业</td><td><asp:DropDownList ID="ddlInductry" runat="server" /></td></tr>
            <tr><td>职位</td><td><asp:DropDownList ID="ddlJob" runat="server" /></td></tr>
            <tr><td>地区</td><td><Oran:ChinaRegion ID="region" runat="server" /></td></tr>
            <tr><td>年龄</td><td><asp:TextBox ID="txtAgeFrom" runat="server" /> - <asp:TextBox ID="txtAgeTo" runat="server" /></td></tr>
            <tr><td>字段</td><td><asp:CheckBoxList ID="cblSelectFleids" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="UserName">用户名</asp:ListItem><asp:ListItem Value="ChnName">中文名称</asp:ListItem><asp:ListItem Value="MPhone">手机</asp:ListItem><asp:ListItem Value="UserEmail">邮箱</asp:ListItem><asp:ListItem Value="UserLogins">登陆次数</asp:ListItem><asp:ListItem Value="Province">省份</asp:ListItem><asp:ListItem Value="City">城市</asp:ListItem><asp:ListItem Value="InputTime">注册时间</asp:ListItem></asp:CheckBoxList></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="导出" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
