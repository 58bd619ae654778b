<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.users_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>会员</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>Username</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnUsername" runat="server" /></td></tr>
            <tr><td>UserEmail</td><td><asp:TextBox ID="txtUserEmail" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnEmail" runat="server" /></td></tr>
            <tr><td>UserPassword</td><td><asp:TextBox ID="txtUserPassword" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnPassword" runat="server" /></td></tr>
            <tr><td>Groups</td><td><asp:DropDownList ID="ddlGroups" runat="server" /></td></tr>
            <tr><td>ChnName</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>Active</td><td><asp:CheckBox ID="chkActive" runat="server" /></td></tr>
            <tr><td>ActiveDate</td><td><asp:TextBox ID="txtActiveDate" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnSecQus" runat="server" /></td></tr>
            <tr><td>SecQus</td><td><select id="ddlSecQus" runat="server"><option value="">自定义问题</option></select></td></tr>
            <tr><td>SecQus</td><td><asp:TextBox ID="txtSecQus" runat="server" /></td></tr>
            <tr><td>CUsername</td><td><asp:TextBox ID="txtCUsername" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnAsr" runat="server" /></td></tr>
            <tr><td>SecAsr</td><td><asp:TextBox ID="txtSecAsr" runat="server" /></td></tr>
            <tr><td>Sex</td><td><asp:DropDownList ID="ddlSex" runat="server"><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>Birth</td><td><asp:TextBox ID="txtBirth" runat="server" /></td></tr>
            <tr><td>UserWealth</td><td><asp:TextBox ID="txtUserWealth" runat="server" /></td></tr>
            <tr><td>CompName</td><td><asp:TextBox ID="txtCompName" runat="server" /></td></tr>
            <tr><td>Industries</td><td><asp:DropDownList ID="ddlIndustries" runat="server" /></td></tr>
            <tr><td>Positions</td><td><asp:DropDownList ID="ddlPositions" runat="server" /></td></tr>
            <tr><td>Edu</td><td><asp:DropDownList ID="ddlEdu" runat="server" /></td></tr>
            <tr><td>Phone</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
            <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>Hobby</td><td><asp:TextBox ID="txtHobby" runat="server" /></td></tr>
            <tr><td>MPhone</td><td><asp:TextBox ID="txtMPhone" runat="server" /></td></tr>
            <tr><td>ZipCode</td><td><asp:TextBox ID="txtZipCode" runat="server" /></td></tr>
            <tr><td>regionAddr</td><td><Oran:ChinaRegion ID="regionAddr" runat="server" /></td></tr>
            <tr><td>Addr</td><td><asp:TextBox ID="txtAddr" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="imgAvatar" runat="server" /></td></tr>
            <tr><td>UserLogins</td><td><asp:TextBox ID="txtUserLogins" runat="server" /></td></tr>
            <tr><td>LastLogin</td><td><asp:TextBox ID="txtLastLogin" runat="server" /></td></tr>
            <tr><td>LastIP</td><td><asp:TextBox ID="txtLastIP" runat="server" /></td></tr>
            <tr><td>Ranking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>Enable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>InputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" CommandName="save" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="保存并返回" CommandName="return" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
