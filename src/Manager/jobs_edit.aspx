<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.jobs_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>职位编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>职位</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>栏目</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>截止时间</td><td><asp:TextBox ID="txtEndingTime" runat="server" /></td></tr>
            <tr><td>性别</td><td><uc:radio_controls ID="radioUnlimited" runat="server" Text="不限" GroupName="sex" />
                <uc:radio_controls ID="radioUrlMale" runat="server" Text="男" GroupName="sex" />
                <uc:radio_controls ID="radioUrlFemale" runat="server" Text="女" GroupName="sex" /></td></tr>
            <tr><td>学历</td><td><asp:TextBox ID="txtEducational" runat="server" /></td></tr>
            <tr><td>工作地点</td><td><asp:TextBox ID="txtArea" runat="server" /></td></tr>
            <tr><td>薪资</td><td><asp:TextBox ID="txtSalary" runat="server" /></td></tr>
            <tr><td>招聘人数</td><td><asp:TextBox ID="txtNeeds" runat="server" /></td></tr>
            <tr><td>职位描述</td><td><asp:TextBox ID="txtJobDesp" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>任职要求</td><td><asp:TextBox ID="txtRqt" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
