<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.UserOrder" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>在线下单</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<p>产品分类 <asp:DropDownList ID="ddlProductsColumns" runat="server" /> 搜索 <asp:TextBox ID="txtSearch" runat="server" /></p>
<table><tr><td><asp:ListBox ID="PackageSelectList" runat="server" Rows="10" /></td><td><asp:ListBox ID="PackagePickList" runat="server" Rows="10" /></td></tr></table>
</form>
</td></tr></table>
</body>
</html>
