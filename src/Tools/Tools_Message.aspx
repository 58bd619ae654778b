<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Tools.Tools_Message" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>提示信息</title>
</head>
<body>
    <table>
        <tr>
            <td><img src="<%= Icon %>" alt="<%= IconAltText %>" /></td>
            <td>
                <h3 class="message"><%= SMessage %></h3>
                <ul class="actions"><%= SAction %></ul>
                <p id="pDelayMsg" runat="server"><%= Delay %> 秒后自动跳转到 <a href="<%= DefaultHref %>"><%= DefaultHref %></a></p>
                <p><a href="<%= BtnHref.Length > 0 ? BtnHref : "/" %>"><%= BtnTitle %></a></p>
            </td>
        </tr>
    </table>
</body>
</html>
