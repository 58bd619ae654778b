<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Job.Job_Index" %>
<%@ Register Src="~/UserControls/Common/LocL.ascx" TagPrefix="uc" TagName="LocL" %>
<%@ Register Src="~/UserControls/Job/Columns.ascx" TagPrefix="uc" TagName="Columns" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>企业招聘</title>
</head>
<body>
<uc:LocL ID="ucLocR_1" runat="server" />
<table>
<tr>
<td valign="top"><uc:Columns ID="uc_Columns_1" runat="server" /></td>
<td valign="top">
<h2><%= ColumnTitle %></h2>
<asp:Repeater ID="rpt" runat="server">
<HeaderTemplate><table border="1"><tr><th>职位</th><th>分类</th><th>地区</th><th>人数</th><th>截止日期</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("Title") %></td><td><%# Eval("ColumnName") %></td><td><%# Eval("Area") %></td><td><%# Eval("Needs") %></td><td><%# Eval("EndingTime", "{0:yyyy-MM-dd}") %></td></tr>
<tr style="<%# ShowDetail ? "" : "display:none" %>"><td colspan="5">学历：<%# Eval("Educational") %> 性别：<%# Eval("Gender") %> 薪资：<%# Eval("Salary") %><br /><%# Eval("JobDescription") %><br /><%# Eval("Requirements") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<div id="nodata" runat="server" visible="false">暂无招聘信息。</div>
<oran:OranPager ID="pagerMain" runat="server" />
</td>
</tr>
</table>
</body>
</html>
