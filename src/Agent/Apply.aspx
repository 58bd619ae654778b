<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Agent.Apply" %>
<%@ Register Src="~/UserControls/Common/LocL.ascx" TagPrefix="uc" TagName="LocL" %>
<%@ Register Src="~/UserControls/Agent/Columns.ascx" TagPrefix="uc" TagName="AgentColumns" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>招商加盟 - 我要申请</title>
</head>
<body>
<form id="form1" runat="server">
<uc:LocL ID="ucLocR_1" runat="server" />
<table>
<tr>
<td valign="top"><uc:AgentColumns ID="ucAgentColumns" runat="server" /></td>
<td valign="top">
<table>
<tr><td>公司名称：</td><td><asp:TextBox ID="txtCompName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompName" ErrorMessage="请填写公司名称" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>联系人：</td><td><asp:TextBox ID="txtRealName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtRealName" ErrorMessage="请填写联系人" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>性别：</td><td><asp:RadioButton ID="rdoMale" runat="server" GroupName="sex" Text="男" /> <asp:RadioButton ID="rdoFemale" runat="server" GroupName="sex" Text="女" /> <asp:RadioButton ID="rdoSexNon" runat="server" GroupName="sex" Text="保密" Checked="true" /></td></tr>
<tr><td>手机：</td><td><asp:TextBox ID="txtMobilePhone" runat="server" MaxLength="20" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtMobilePhone" ErrorMessage="请填写手机号码" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMobilePhone" ValidationExpression="^1\d{10}$" ErrorMessage="手机号码格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电子邮件：</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写电子邮件" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w\.\-]+@[\w\-]+(\.[\w\-]+)+$" ErrorMessage="电子邮件格式错误" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td>电话：</td><td><asp:TextBox ID="txtTel1" runat="server" Columns="4" MaxLength="4" />-<asp:TextBox ID="txtTel2" runat="server" Columns="8" MaxLength="8" />-<asp:TextBox ID="txtTel3" runat="server" Columns="5" MaxLength="5" /></td></tr>
<tr><td>传真：</td><td><asp:TextBox ID="txtFax1" runat="server" Columns="4" MaxLength="4" />-<asp:TextBox ID="txtFax2" runat="server" Columns="8" MaxLength="8" />-<asp:TextBox ID="txtFax3" runat="server" Columns="5" MaxLength="5" /></td></tr>
<tr><td>所在地区：</td><td><oran:ChinaRegion ID="region1" runat="server" /></td></tr>
<tr><td>地址：</td><td><asp:TextBox ID="txtAddr" runat="server" MaxLength="200" /></td></tr>
<tr><td>所属行业：</td><td><asp:DropDownList ID="ddlIndustries" runat="server" /></td></tr>
<tr><td>申请理由：</td><td><asp:DropDownList ID="ddlAgentApplyColumn" runat="server" /></td></tr>
<tr><td>调查：</td><td><input type="text" name="survey" /></td></tr>
<tr><td>备注：</td><td><asp:TextBox ID="txtShortDesc" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
<tr id="cntrVerCode" runat="server"><td>验证码：</td><td><input type="text" id="txtVerCode" runat="server" maxlength="4" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtVerCode" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交申请" OnClick="btnSubmit_Click" /></td></tr>
</table>
</td>
</tr>
</table>
</form>
</body>
</html>
