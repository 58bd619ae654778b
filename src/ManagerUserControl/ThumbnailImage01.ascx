<%@ Control Language="C#" AutoEventWireup="true" Inherits="ManagerUserControl.ThumbnailImage01" %>
<div class="thumbnail">
    <asp:TextBox ID="TImages" runat="server" TextMode="MultiLine" />
    <asp:HiddenField ID="hdKeys" runat="server" />
    <asp:Repeater ID="rpt" runat="server"><ItemTemplate><img src="<%# Eval("URL") %>" alt="" width="80" /></ItemTemplate></asp:Repeater>
</div>
