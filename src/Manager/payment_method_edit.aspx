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
            <tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdnOID" runat="server" /></td></tr>
            <tr><td>PhotoName</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>Flag</td><td><asp:TextBox ID="txtFlag" runat="server" /></td></tr>
            <tr><td>Account</td><td><asp:Literal ID="ltlAccount" runat="server" /></td></tr>
            <tr><td>Account</td><td><asp:TextBox ID="txtAccount" runat="server" /></td></tr>
            <tr><td>AlipayInfo</td><td><asp:Literal ID="ltlAlipayInfo" runat="server" /></td></tr>
            <tr><td></td><td><span id="trAccount" runat="server"></span></td></tr>
            <tr><td>Sign</td><td><asp:Literal ID="ltlSign" runat="server" /></td></tr>
            <tr><td>PayKey</td><td><asp:TextBox ID="txtPayKey" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td></td><td><span id="trSign" runat="server"></span></td></tr>
            <tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
            <tr><td>PayKey01</td><td><asp:TextBox ID="txtPayKey01" runat="server" /></td></tr>
            <tr><td></td><td><span id="payKey01_warp" runat="server"></span></td></tr>
            <tr><td>PayID</td><td><asp:Literal ID="ltlPayID" runat="server" /></td></tr>
            <tr><td>PayID</td><td><asp:TextBox ID="txtPayID" runat="server" /></td></tr>
            <tr><td></td><td><span id="trPayID" runat="server"></span></td></tr>
            <tr><td>ShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Enable</td><td><asp:CheckBox ID="chkEnable" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
