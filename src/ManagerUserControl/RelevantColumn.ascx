<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.RelevantColumn" %>
<div class="<%= CssName %>">
    <%= ColumnName %>：<asp:DropDownList ID="ddlSelectColumn" runat="server" />
    <asp:HiddenField ID="hdSelectColumnValue" runat="server" />
</div>
