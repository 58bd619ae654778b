<%@ Page Language="C#" AutoEventWireup="true" Inherits="Manager_executesql" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>执行SQL</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="executesql.aspx?zx=cx">查询</a> | <a href="executesql.aspx?zx=zx">执行</a></p>
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /><br />
        <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
    </form>
</body>
</html>
