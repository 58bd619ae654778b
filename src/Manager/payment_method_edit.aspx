<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.payment_method_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>支付方式</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>名称</td><td><asp:TextBox ID="txtTitle" runat="server" /><asp:HiddenField ID="hdnOID" runat="server" /></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>标识</td><td><asp:TextBox ID="txtFlag" runat="server" /></td></tr>
            <tbody id="trAccount" runat="server">
                <tr><td><asp:Literal ID="ltlAccount" runat="server" Text="支付宝账户" /></td><td><asp:TextBox ID="txtAccount" runat="server" /> <asp:Literal ID="ltlAlipayInfo" runat="server" /></td></tr>
            </tbody>
            <tbody id="trSign" runat="server">
                <tr><td><asp:Literal ID="ltlSign" runat="server" Text="安全校验码(Key)" /></td><td><asp:TextBox ID="txtPayKey" runat="server" TextMode="MultiLine" /></td></tr>
            </tbody>
            <tbody id="payKey01_warp" runat="server" visible="false">
                <tr><td><asp:Literal ID="Literal1" runat="server" /></td><td><asp:TextBox ID="txtPayKey01" runat="server" /></td></tr>
            </tbody>
            <tbody id="trPayID" runat="server">
                <tr><td><asp:Literal ID="ltlPayID" runat="server" Text="合作者身份(PID)" /></td><td><asp:TextBox ID="txtPayID" runat="server" /></td></tr>
            </tbody>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
