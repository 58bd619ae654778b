<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.job_column_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>招聘栏目编辑</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>栏目名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>上级栏目</td><td><asp:DropDownList ID="ddlMenus" runat="server" /></td></tr>
            <tr><td>链接地址</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td>图片</td><td><input type="hidden" id="hdPhoto" runat="server" /></td></tr>
            <tr><td>简介</td><td><ix:Editor ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>显示详细</td><td><asp:CheckBox ID="chkShowDetail" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
