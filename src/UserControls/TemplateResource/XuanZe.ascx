<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.TemplateResource.XuanZe" %>
<div class="xuanze">
    <asp:DropDownList ID="ddlcolumntype" runat="server" />
    <a href="WXNews_lite.aspx" target="_blank">选择图文</a>
    <select id="ddlvalue" runat="server" multiple="true" size="5"></select>
    <asp:HiddenField ID="hdnnewsColumns" runat="server" />
    <asp:HiddenField ID="hdnproductColumns" runat="server" />
    <asp:HiddenField ID="hdnagentColumns" runat="server" />
    <asp:HiddenField ID="hdnprojectColumns" runat="server" />
    <asp:HiddenField ID="hdnhelpColumns" runat="server" />
</div>
