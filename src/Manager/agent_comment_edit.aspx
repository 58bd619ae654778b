<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agent_comment_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>加盟评论编辑</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtSubjectID</td><td><asp:TextBox ID="txtSubjectID" runat="server" /></td></tr>
            <tr><td>txtUserID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
            <tr><td>txtUserName</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>txtContent</td><td><asp:TextBox ID="txtContent" runat="server" /></td></tr>
            <tr><td>txtFeedBack</td><td><asp:TextBox ID="txtFeedBack" runat="server" /></td></tr>
            <tr><td>txtIntegral</td><td><asp:TextBox ID="txtIntegral" runat="server" /></td></tr>
            <tr><td>chkPointPosted</td><td><asp:CheckBox ID="chkPointPosted" runat="server" /></td></tr>
            <tr><td>chkIsCommend</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>txtLastIP</td><td><asp:TextBox ID="txtLastIP" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>btnSave</td><td><asp:Button ID="btnSave" runat="server" Text="btnSave" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
