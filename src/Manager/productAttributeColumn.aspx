<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.ProductAttributeColumn" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>属性</title>
</head>
<body>
    <form id="Form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <p><a href="ImportedProductColumnAttribute.aspx">导入属性</a></p>
        <table>
            <tr><td>属性名称</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>控件</td><td>
                <uc:radio_controls ID="IsTextBox" runat="server" GroupName="ctype" Text="TextBox" />
                <uc:radio_controls ID="IsTextarea" runat="server" GroupName="ctype" Text="Textarea" />
                <uc:radio_controls ID="IsRadioButtonList" runat="server" GroupName="ctype" Text="RadioButtonList" />
                <uc:radio_controls ID="IsCheckBoxList" runat="server" GroupName="ctype" Text="CheckBoxList" />
                <uc:radio_controls ID="IsDropDownList" runat="server" GroupName="ctype" Text="DropDownList" /></td></tr>
            <tr><td>说明</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>选项</td><td><ul>
                <asp:Repeater ID="valuesRpt" runat="server">
                    <ItemTemplate><li><input type="text" name="item" value="<%# Eval("Title") %>" /><input type="hidden" name="itemID" value="<%# Eval("ID") %>" /></li></ItemTemplate>
                </asp:Repeater>
                <li id="li" runat="server"><input type="text" name="item" /><input type="hidden" name="itemID" value="" /></li>
            </ul></td></tr>
            <tr style="display:none"><td></td><td><asp:TextBox ID="hdValueList" runat="server" /><asp:TextBox ID="hdTxtValues" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
</body>
</html>
