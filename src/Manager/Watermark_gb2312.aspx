<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.Config_Watermark" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>水印设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>文字水印</td><td><asp:CheckBox ID="cbxWatermarkType" runat="server" /> <asp:TextBox ID="txtTextWatermarkText" runat="server" /></td></tr>
            <tr><td>字体</td><td><asp:DropDownList ID="ddlFonts" runat="server" /> <asp:DropDownList ID="ddlFontSize" runat="server"><asp:ListItem>9</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>24</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>颜色</td><td><asp:TextBox ID="txtFontColor" runat="server" /> 阴影 <asp:CheckBox ID="cbxDrawFontShadow" runat="server" /> <asp:TextBox ID="txtFontShadowColor" runat="server" /></td></tr>
            <tr><td>文字透明度</td><td><asp:HiddenField ID="hdalpha" runat="server" /></td></tr>
            <tr><td>文字位置</td><td><asp:RadioButtonList ID="rbsDisplayPosition" runat="server" RepeatColumns="3"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>图片水印</td><td><asp:CheckBox ID="cbxWatermarkType1" runat="server" /> <asp:TextBox ID="txtWatermarkImage" runat="server" /></td></tr>
            <tr><td>图片透明度</td><td><asp:HiddenField ID="hdalpha1" runat="server" /></td></tr>
            <tr><td>图片位置</td><td><asp:RadioButtonList ID="rbsDisplayPosition1" runat="server" RepeatColumns="3"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem></asp:RadioButtonList></td></tr>
        </table>
        <asp:Button ID="Button2" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
