<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.EC_Email2" %>
<%@ Register TagPrefix="ix" TagName="Editor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>邮件群发</title>
    <script type="text/javascript">
        function joinEmails() {
            var list = [], boxes = document.getElementsByName("chkEmail");
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) list.push(boxes[i].value);
            document.getElementById("hidEmailList").value = list.join("$");
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txttitle" runat="server" /></td></tr>
            <tr><td>内容</td><td><ix:Editor ID="txtEcContent" runat="server" /></td></tr>
            <tr><td>收件人</td><td>
                <asp:Repeater ID="rptEC" runat="server">
                    <ItemTemplate><label><input type="checkbox" name="chkEmail" value="<%# Eval("UserEmail") %>" checked="checked" /><%# Eval("UserEmail") %></label><br /></ItemTemplate>
                </asp:Repeater>
                <input type="hidden" id="hidEmailList" runat="server" />
            </td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="发送" OnClick="btnSubmit_Click" OnClientClick="return joinEmails();" /></td></tr>
        </table>
    </form>
</body>
</html>
