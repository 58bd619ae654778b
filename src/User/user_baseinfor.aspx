<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_BaseInfor" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>基本信息</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<div id="divAwardingTimeInfo" runat="server" visible="false">您已于 {$time$} 获得资料完善奖励。</div>
<table>
<tr id="trPointInfo" runat="server" visible="false"><td colspan="2">完善资料可获得 <span id="spPoint" runat="server"></span> 积分。</td></tr>
<tr><td>头像：</td><td><asp:HiddenField ID="hdnAvatar" runat="server" /><asp:FileUpload ID="fuAvatar" runat="server" /></td></tr>
<tr><td>姓名：</td><td><asp:TextBox ID="txtRealName" runat="server" MaxLength="50" /></td></tr>
<tr><td>性别：</td><td><asp:RadioButton ID="rdoMale" runat="server" GroupName="sex" Text="男" /><asp:RadioButton ID="rdoFemale" runat="server" GroupName="sex" Text="女" /><asp:RadioButton ID="rdoSexNon" runat="server" GroupName="sex" Text="保密" /></td></tr>
<tr><td>生日：</td><td><asp:TextBox ID="txtBirth" runat="server" /></td></tr>
<tr><td>学历：</td><td><asp:DropDownList ID="ddlEdu" runat="server" /></td></tr>
<tr><td>公司：</td><td><asp:TextBox ID="txtCompName" runat="server" /></td></tr>
<tr><td>行业：</td><td><asp:DropDownList ID="ddlIndustries" runat="server" /></td></tr>
<tr><td>职位：</td><td><asp:DropDownList ID="ddlPositions" runat="server" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtMobilePhone" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMobilePhone" ValidationExpression="^\d{11}$" ErrorMessage="手机号码格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel1" runat="server" Width="40" />-<asp:TextBox ID="txtTel2" runat="server" Width="80" />-<asp:TextBox ID="txtTel3" runat="server" Width="40" /></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtFax1" runat="server" Width="40" />-<asp:TextBox ID="txtFax2" runat="server" Width="80" />-<asp:TextBox ID="txtFax3" runat="server" Width="40" /></td></tr>
<tr><td>地区：</td><td><oran:ChinaRegion ID="region1" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddr" runat="server" /></td></tr>
<tr><td>邮编：</td><td><asp:TextBox ID="txtZipCode" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtZipCode" ValidationExpression="^\d{6}$" ErrorMessage="邮编格式不正确" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>爱好：</td><td><asp:TextBox ID="txtHobby" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</td></tr></table>
</body>
</html>
