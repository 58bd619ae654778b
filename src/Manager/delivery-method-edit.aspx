<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.delivery_method_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>送货方式</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>费用</td><td><asp:TextBox ID="txtPrice" runat="server" /></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">送货方式</span></td></tr>
        </table>
    </form>
</body>
</html>
