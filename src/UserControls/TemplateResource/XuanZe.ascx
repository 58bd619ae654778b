<%@ Control Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.UserControls.TemplateResource.XuanZe" %>
<div class="xuanze">
    <asp:DropDownList ID="ddlcolumntype" runat="server" />
    <a href="WXNews_lite.aspx" target="_blank">选择图文</a>
    <% foreach (System.Web.UI.WebControls.ListItem item in ddlvalue.Items) item.Selected = true; /* the list posts every article it holds */ %>
    <select id="ddlvalue" runat="server" multiple="true" size="5"></select>
    <asp:HiddenField ID="hdnnewsColumns" runat="server" />
    <asp:HiddenField ID="hdnproductColumns" runat="server" />
    <asp:HiddenField ID="hdnagentColumns" runat="server" />
    <asp:HiddenField ID="hdnprojectColumns" runat="server" />
    <asp:HiddenField ID="hdnhelpColumns" runat="server" />
</div>
