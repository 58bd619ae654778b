<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.SelectRelevant" %>
<div class="<%= CssName %>">
    <%= ColumnName %>：<asp:DropDownList ID="ddlSelectColumn" runat="server" />
    <%= MColumnName %>：<asp:DropDownList ID="dllSelect" runat="server" />
    <asp:HiddenField ID="hdSelect" runat="server" />
</div>
