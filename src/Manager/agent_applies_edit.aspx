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
            <tr><td>公司</td><td><asp:TextBox ID="txtCompName" runat="server" /></td></tr>
            <tr><td>用户名</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
            <tr><td>姓名</td><td><asp:TextBox ID="txtChnName" runat="server" /></td></tr>
            <tr><td>性别</td><td><uc:radio_controls ID="rdoMale" runat="server" GroupName="sex" Text="男" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rdoFemale" runat="server" GroupName="sex" Text="女" /></td></tr>
            <tr><td></td><td><uc:radio_controls ID="rdoSexNon" runat="server" GroupName="sex" Text="保密" /></td></tr>
            <tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>手机</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
            <tr><td>传真</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
            <tr><td>地区</td><td><Oran:ChinaRegion ID="region1" runat="server" /></td></tr>
            <tr><td>地址</td><td><asp:TextBox ID="txtAddr" runat="server" /></td></tr>
            <tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>行业</td><td><asp:DropDownList ID="ddlIndustries" runat="server" /></td></tr>
            <tr><td>申请原因</td><td><asp:DropDownList ID="ddlAgentApplyColumn" runat="server" /></td></tr>
            <tr><td>调查</td><td><asp:TextBox ID="txtSurvery" runat="server" /></td></tr>
            <tr><td>IP</td><td><asp:TextBox ID="txtIP" runat="server" /></td></tr>
            <tr><td>简介</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button2" runat="server" Text="返回" /></td></tr>
            <tr><td></td><td><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
