<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.files_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>附件编辑</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>上传文件</td><td><asp:FileUpload ID="fu1" runat="server" /></td></tr>
            <tr><td>路径</td><td><asp:TextBox ID="txtPath" runat="server" /></td></tr>
            <tr><td>目录</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="Button1" runat="server" Text="保存" CommandName="save" OnClick="btnSubmit_Click" />
                <asp:Button ID="Button2" runat="server" Text="保存并返回" CommandName="return" OnClick="btnSubmit_Click" />
                <asp:Button ID="Button3" runat="server" Text="返回" CommandName="back" OnClientClick="location.href='files.aspx';return false;" />
                <span id="btnDel" runat="server"><a href="files.aspx">附件列表</a></span>
            </td></tr>
        </table>
    </form>
</body>
</html>
