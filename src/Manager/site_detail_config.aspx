<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.site_detail_config" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>详细设置</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>rdoIsDirYes</td><td><uc:radio_controls ID="rdoIsDirYes" runat="server" GroupName="rdoIsDir" Text="rdoIsDirYes" /></td></tr>
            <tr><td>rdoIsDirNo</td><td><uc:radio_controls ID="rdoIsDirNo" runat="server" GroupName="rdoIsDir" Text="rdoIsDirNo" /></td></tr>
            <tr><td>hdManagerLogo</td><td><asp:HiddenField ID="hdManagerLogo" runat="server" /></td></tr>
            <tr><td>txtSmallSize</td><td><asp:TextBox ID="txtSmallSize" runat="server" /></td></tr>
            <tr><td>txtBigSize</td><td><asp:TextBox ID="txtBigSize" runat="server" /></td></tr>
            <tr><td>txtEditSize</td><td><asp:TextBox ID="txtEditSize" runat="server" /></td></tr>
            <tr><td>txtFindPinServiceTel</td><td><asp:TextBox ID="txtFindPinServiceTel" runat="server" /></td></tr>
            <tr><td>txtQQ1</td><td><asp:TextBox ID="txtQQ1" runat="server" /></td></tr>
            <tr><td>txtQQ2</td><td><asp:TextBox ID="txtQQ2" runat="server" /></td></tr>
            <tr><td>txtBeiAn</td><td><asp:TextBox ID="txtBeiAn" runat="server" /></td></tr>
            <tr><td>txtSina</td><td><asp:TextBox ID="txtSina" runat="server" /></td></tr>
            <tr><td>txtTX</td><td><asp:TextBox ID="txtTX" runat="server" /></td></tr>
            <tr><td>txtRename</td><td><asp:TextBox ID="txtRename" runat="server" /></td></tr>
            <tr><td>txtBaiDu</td><td><asp:TextBox ID="txtBaiDu" runat="server" /></td></tr>
            <tr><td>txtOtherTongji</td><td><asp:TextBox ID="txtOtherTongji" runat="server" /></td></tr>
            <tr><td>txtOtherkf</td><td><asp:TextBox ID="txtOtherkf" runat="server" /></td></tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="Button2" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
