<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.system_update" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站更新</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>当前版本：<%= new IXTEZO.Updata.AutomaticUpdata(false).Version %></p>
        <div id="errmsg" runat="server">当前已是最新版本。</div>
        <div id="select" runat="server" visible="false"><%= html %></div>
        <asp:Button ID="btn" runat="server" Text="升级" OnClick="Btn_Click" Visible="false" />
        <div id="Reduction" runat="server" visible="false"><%= reductionHtml %>
            <asp:Button ID="btnReduction" runat="server" Text="还原" OnClick="Btn02_Click" />
        </div>
        <div id="temp" runat="server" visible="false"><label><input type="radio" name="version" value="{0}" /> {0} {1}</label><br /></div>
        <div id="reductionTemp" runat="server" visible="false"><label><input type="radio" name="version" value="{1}" /> {0}</label></div>
    </form>
</body>
</html>
