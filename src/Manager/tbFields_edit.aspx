<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.tbFields_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>tbFields_edit</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>RadiotType</td><td><asp:RadioButtonList ID="RadiotType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="text" Selected="True">text</asp:ListItem><asp:ListItem>textarea</asp:ListItem><asp:ListItem>radio</asp:ListItem><asp:ListItem>checkbox</asp:ListItem><asp:ListItem>select</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>txtLength</td><td><asp:TextBox ID="txtLength" runat="server" /></td></tr>
            <tr><td>rdoListShowYes</td><td><uc:radio_controls ID="rdoListShowYes" runat="server" GroupName="rdoListShow" Text="rdoListShowYes" /></td></tr>
            <tr><td>rdoListShowNo</td><td><uc:radio_controls ID="rdoListShowNo" runat="server" GroupName="rdoListShow" Text="rdoListShowNo" /></td></tr>
            <tr><td>rdoRequiredYes</td><td><uc:radio_controls ID="rdoRequiredYes" runat="server" GroupName="rdoRequired" Text="rdoRequiredYes" /></td></tr>
            <tr><td>rdoRequiredNo</td><td><uc:radio_controls ID="rdoRequiredNo" runat="server" GroupName="rdoRequired" Text="rdoRequiredNo" /></td></tr>
            <tr><td>rdoVerifyYes</td><td><uc:radio_controls ID="rdoVerifyYes" runat="server" GroupName="rdoVerify" Text="rdoVerifyYes" /></td></tr>
            <tr><td>rdoVerifyNo</td><td><uc:radio_controls ID="rdoVerifyNo" runat="server" GroupName="rdoVerify" Text="rdoVerifyNo" /></td></tr>
            <tr><td>ddlVerifyContents</td><td><asp:DropDownList ID="ddlVerifyContents" runat="server"><asp:ListItem Value="">无</asp:ListItem><asp:ListItem Value="^\d+$">数字</asp:ListItem><asp:ListItem Value="^[\w\.-]+@[\w\.-]+$">邮箱</asp:ListItem><asp:ListItem Value="4">自定义</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>TextRegular</td><td><asp:TextBox ID="TextRegular" runat="server" /></td></tr>
            <tr><td>txtInitialText</td><td><asp:TextBox ID="txtInitialText" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>hdValue</td><td><asp:HiddenField ID="hdValue" runat="server" /></td></tr>
            <tr><td>txtTemp</td><td><asp:TextBox ID="txtTemp" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
        <asp:Button ID="Button1" runat="server" Text="Button1" CommandName="save" OnClick="btnSubmit_Click" />
        <asp:Button ID="Button2" runat="server" Text="Button2" CommandName="save" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
