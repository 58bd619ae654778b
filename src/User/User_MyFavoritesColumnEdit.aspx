<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_MyFavoritesColumnEdit" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>收藏夹分类编辑</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table>
<tr><td>分类名称：</td><td><asp:TextBox ID="txtFolderName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFolderName" ErrorMessage="请填写分类名称" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>排序：</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
