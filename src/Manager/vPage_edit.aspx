<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.vPage_edit" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>推广页编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>文件名</td><td><asp:TextBox ID="txtFileName" runat="server" /><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>目录</td><td><asp:TextBox ID="txtDirectory" runat="server" /> 默认 <asp:Label ID="lblDirectory" runat="server" Text="/Spread/" /></td></tr>
            <tr><td>显示</td><td><asp:CheckBox ID="chkHead" runat="server" Text="头部" /> <asp:CheckBox ID="chkBottom" runat="server" Text="底部" /> <asp:CheckBox ID="chkKefu" runat="server" Text="客服" /> <asp:CheckBox ID="chkLiuYan" runat="server" Text="留言" /></td></tr>
            <tr><td>简介</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>内容</td><td><ix:Editor ID="txtContent" runat="server" /></td></tr>
            <tr><td>标题关键字</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>页面标题</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>关键字</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>描述</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" /><span id="btnDel" runat="server"></span></td></tr>
        </table>
    </form>
</body>
</html>
