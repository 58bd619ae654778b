<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.video_edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>视频</title>
</head>
<body>
    <form id="form2" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>调用名</td><td><asp:TextBox ID="txtKeyName" runat="server" /></td></tr>
            <tr><td>分类</td><td><asp:DropDownList ID="ddlColumns" runat="server" /></td></tr>
            <tr><td>显示方式</td><td><asp:DropDownList ID="ddlMode" runat="server"><asp:ListItem Value="1" Text="只显示促销图片" /><asp:ListItem Value="2" Text="显示Flv视频源" /><asp:ListItem Value="3" Text="显示自制作Flash视频" /><asp:ListItem Value="4" Text="显示第三方视频提供商视频代码" /><asp:ListItem Value="5" Text="显示标题和简短话术" /></asp:DropDownList></td></tr>
            <tr><td>图片名</td><td><asp:TextBox ID="txtPhotoName" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td></td><td><asp:HiddenField ID="hdThumbnail01" runat="server" /></td></tr>
            <tr><td>宽</td><td><asp:TextBox ID="txtWidth" runat="server" /></td></tr>
            <tr><td>高</td><td><asp:TextBox ID="txtHeight" runat="server" /></td></tr>
            <tr><td>视频地址</td><td><asp:TextBox ID="txtVideoURL" runat="server" /></td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txtURL" runat="server" /></td></tr>
            <tr><td>视频代码</td><td><asp:TextBox ID="txtVideoCode" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>排序</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>启用</td><td><asp:CheckBox ID="chkEnable" runat="server" Checked="true" /></td></tr>
            <tr><td>录入时间</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <asp:Button ID="Button2" runat="server" Text="保存并返回" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server">视频</span></td></tr>
        </table>
    </form>
</body>
</html>
