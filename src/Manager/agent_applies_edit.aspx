<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.agent_applies_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>加盟申请编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>txtCompName</td><td><asp:TextBox ID="txtCompName" runat="server" /></td></tr>
            <tr><td>txtUsername</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
            <tr><td>txtChnName</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>rdoMale</td><td><uc:radio_controls ID="rdoMale" runat="server" Text="男" /></td></tr>
            <tr><td>rdoFemale</td><td><uc:radio_controls ID="rdoFemale" runat="server" Text="女" /></td></tr>
            <tr><td>rdoSexNon</td><td><uc:radio_controls ID="rdoSexNon" runat="server" Text="保密" /></td></tr>
            <tr><td>txtTel</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>txtMobile</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
            <tr><td>txtFax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>region1</td><td><Oran:ChinaRegion ID="region1" runat="server" /></td></tr>
            <tr><td>txtAddr</td><td><asp:TextBox ID="txtAddr" runat="server" /></td></tr>
            <tr><td>txtEmail</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>ddlIndustries</td><td><asp:DropDownList ID="ddlIndustries" runat="server" /></td></tr>
            <tr><td>ddlAgentApplyColumn</td><td><asp:DropDownList ID="ddlAgentApplyColumn" runat="server" /></td></tr>
            <tr><td>txtSurvery</td><td><asp:TextBox ID="txtSurvery" runat="server" /></td></tr>
            <tr><td>txtIP</td><td><asp:TextBox ID="txtIP" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>chkEnable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="Button1" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td>Button2</td><td><asp:Button ID="Button2" runat="server" Text="Button2" /></td></tr>
            <tr><td>btnDel</td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
