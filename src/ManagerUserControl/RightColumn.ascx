<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.RightColumn" %>
<div class="right_column">
    <h3><%= ColumnTitle %></h3>
    <ul>
    <asp:Repeater ID="rpt" runat="server">
        <ItemTemplate>
            <li><%# GetEval(Container, "ReName") %><%# GetPostSum(Container, " ({0})") %></li>
        </ItemTemplate>
    </asp:Repeater>
    </ul>
</div>
