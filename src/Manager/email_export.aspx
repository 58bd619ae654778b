<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.email_export" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>导出订阅邮箱</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>会员</td><td><asp:RadioButtonList ID="radUser" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem><asp:ListItem Value="0">非会员</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>分类</td><td><asp:RadioButtonList ID="radUserColumn" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>激活</td><td><asp:RadioButtonList ID="radIsActive" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="1">已激活</asp:ListItem><asp:ListItem Value="0">未激活</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>激活时间</td><td><asp:TextBox ID="txtActiveStartDate" runat="server" /> - <asp:TextBox ID="txtActiveEndDate" runat="server" /></td></tr>
            <tr><td>订阅时间</td><td><asp:TextBox ID="txtRegisterStartDate" runat="server" /> - <asp:TextBox ID="txtRegisterEndDate" runat="server" /></td></tr>
            <tr><td>退订</td><td><asp:RadioButtonList ID="radIsClose" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="1">已退订</asp:ListItem><asp:ListItem Value="0">未退订</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>退订时间</td><td><asp:TextBox ID="txtDisOrderFrom" runat="server" /> - <asp:TextBox ID="txtDisOrderTo" runat="server" /></td></tr>
            <tr><td>退订原因</td><td><asp:DropDownList ID="ddlDisOrderReason" runat="server" /></td></tr>
            <tr><td>字段</td><td><asp:CheckBoxList ID="cblSelectFleids" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="UserName">用户名</asp:ListItem><asp:ListItem Value="UserEmail">订阅邮箱</asp:ListItem><asp:ListItem Value="InputTime">订阅时间</asp:ListItem><asp:ListItem Value="UserIP">订阅IP地址</asp:ListItem></asp:CheckBoxList></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="导出" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
