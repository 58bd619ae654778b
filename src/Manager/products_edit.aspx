<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Manager.products_edit" %>
<%@ Register TagPrefix="uc" TagName="IXTEZOEditor" Src="~/IXTEZOEditor.ascx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>产品</title>
    <script type="text/javascript" src="js/common.js"></script>
    <script type="text/javascript">
        function SetCurrentRadValue(hdId, value) { document.getElementById(hdId).value = value; }
        function SetCurrentCBLValue(box, hdId, value, id) {
            var hd = document.getElementById(hdId), parts = hd.value ? hd.value.split(',') : [], i = parts.indexOf(value);
            if (box.checked && i < 0) parts.push(value); else if (!box.checked && i >= 0) parts.splice(i, 1);
            hd.value = parts.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CurrentPosition ID="currentPosition" runat="server" />
        <table>
            <tr><td>分类</td><td><asp:DropDownList ID="ddlColumnsSource" runat="server" onchange="document.getElementById('hdnSelectedColumn').value=this.value;" /><asp:HiddenField ID="hdnSelectedColumn" runat="server" />
                <asp:Button ID="btnColumn" runat="server" Text="读取属性" OnClick="ddlColumns_SelectedIndexChanged" /></td></tr>
            <tr><td>其他分类</td><td><uc:RelevantColumn ID="RelevantColumn" runat="server" /></td></tr>
            <tr><td>属性</td><td><span id="labAttr" runat="server"></span><asp:Label ID="productAttr" runat="server" /></td></tr>
            <tr><td>价格</td><td><asp:TextBox ID="OtherField_Price" runat="server" /> <asp:TextBox ID="OtherField_UserPrice" runat="server" /> <asp:TextBox ID="OtherField_AgencyPrice" runat="server" /></td></tr>
            <tr><td>内容</td><td><uc:IXTEZOEditor ID="txtContent" runat="server" /></td></tr>
            <tr><td>图片</td><td><uc:ThumbnailImage ID="ThumbnailImage" runat="server" /></td></tr>
            <tr><td>选项卡</td><td>
                <asp:Repeater ID="rpDetailExtend" runat="server" OnItemDataBound="rpDetailExtend_ItemDataBound">
                    <ItemTemplate><span><%# Eval("Title") %></span><asp:HiddenField ID="hdExtendTag" runat="server" /> </ItemTemplate>
                </asp:Repeater></td></tr>
            <tr><td>txtTitle</td><td><asp:TextBox ID="txtTitle" runat="server" /></td></tr>
            <tr><td>txtShortTitle</td><td><asp:TextBox ID="txtShortTitle" runat="server" /></td></tr>
            <tr><td>hdThumbnail</td><td><asp:HiddenField ID="hdThumbnail" runat="server" /></td></tr>
            <tr><td>radioUrlNo</td><td><uc:radio_controls ID="radioUrlNo" runat="server" GroupName="url" Text="No" /></td></tr>
            <tr><td>radioUrlYes</td><td><uc:radio_controls ID="radioUrlYes" runat="server" GroupName="url" Text="Yes" /></td></tr>
            <tr><td>txtUrl</td><td><asp:TextBox ID="txtUrl" runat="server" /></td></tr>
            <tr><td>txtTag</td><td><asp:TextBox ID="txtTag" runat="server" /></td></tr>
            <tr><td>txtShortDesc</td><td><asp:TextBox ID="txtShortDesc" runat="server" /></td></tr>
            <tr><td>hdproductdiretorie</td><td><asp:HiddenField ID="hdproductdiretorie" runat="server" /> <span id="hdproductdiretorie_t"><%: hdproductdiretorie.Value %></span> <a href="nvtemps.aspx?page=detailedpagetemps&amp;type=product&amp;field=hdproductdiretorie" target="_blank" rel="opener">选择模板</a></td></tr>
            <tr><td>hdmobileproductdiretorie</td><td><asp:HiddenField ID="hdmobileproductdiretorie" runat="server" /> <span id="hdmobileproductdiretorie_t"><%: hdmobileproductdiretorie.Value %></span> <a href="nvtemps.aspx?page=mobiledetailedpagetemps&amp;type=product&amp;field=hdmobileproductdiretorie" target="_blank" rel="opener">选择手机模板</a></td></tr>
            <tr><td>isTongbu</td><td><asp:CheckBox ID="isTongbu" runat="server" /></td></tr>
            <tr><td>hdContent</td><td><asp:HiddenField ID="hdContent" runat="server" /></td></tr>
            <tr><td>hdAllContent</td><td><asp:HiddenField ID="hdAllContent" runat="server" /></td></tr>
            <tr><td>hdSeparate</td><td><asp:HiddenField ID="hdSeparate" runat="server" /></td></tr>
            <tr><td>hdAllTitle</td><td><asp:HiddenField ID="hdAllTitle" runat="server" /></td></tr>
            <tr><td>txtFileName</td><td><asp:TextBox ID="txtFileName" runat="server" /></td></tr>
            <tr><td>hidFileName</td><td><asp:HiddenField ID="hidFileName" runat="server" /></td></tr>
            <tr><td>txtTitleKeyword</td><td><asp:TextBox ID="txtTitleKeyword" runat="server" /></td></tr>
            <tr><td>txtPageTitle</td><td><asp:TextBox ID="txtPageTitle" runat="server" /></td></tr>
            <tr><td>txtMetaKeyword</td><td><asp:TextBox ID="txtMetaKeyword" runat="server" /></td></tr>
            <tr><td>txtMetaDescription</td><td><asp:TextBox ID="txtMetaDescription" runat="server" /></td></tr>
            <tr><td>cbxKeywordContain</td><td><asp:CheckBox ID="cbxKeywordContain" runat="server" /></td></tr>
            <tr><td>dropKeywordRepeat</td><td><asp:DropDownList ID="dropKeywordRepeat" runat="server" /></td></tr>
            <tr><td>dropKeywordMax</td><td><asp:DropDownList ID="dropKeywordMax" runat="server" /></td></tr>
            <tr><td>hdBannerPath</td><td><asp:HiddenField ID="hdBannerPath" runat="server" /></td></tr>
            <tr><td>chkIsFullScreen</td><td><asp:CheckBox ID="chkIsFullScreen" runat="server" /></td></tr>
            <tr><td>txtBannerURL</td><td><asp:TextBox ID="txtBannerURL" runat="server" /></td></tr>
            <tr><td>txtBannerAlt</td><td><asp:TextBox ID="txtBannerAlt" runat="server" /></td></tr>
            <tr><td>cbxShopUrl</td><td><asp:CheckBox ID="cbxShopUrl" runat="server" /></td></tr>
            <tr><td>txtShopUrl</td><td><asp:TextBox ID="txtShopUrl" runat="server" /></td></tr>
            <tr><td>txtHits</td><td><asp:TextBox ID="txtHits" runat="server" /></td></tr>
            <tr><td>cblAuthority</td><td><asp:CheckBoxList ID="cblAuthority" runat="server" RepeatLayout="Flow" /></td></tr>
            <tr><td>ddlRanking</td><td><asp:DropDownList ID="ddlRanking" runat="server" /></td></tr>
            <tr><td>ddlStar</td><td><asp:DropDownList ID="ddlStar" runat="server" /></td></tr>
            <tr><td>chkIsDelay</td><td><asp:CheckBox ID="chkIsDelay" runat="server" /></td></tr>
            <tr><td>chkIsCommend</td><td><asp:CheckBox ID="chkIsCommend" runat="server" /></td></tr>
            <tr><td>chkIsBest</td><td><asp:CheckBox ID="chkIsBest" runat="server" /></td></tr>
            <tr><td>chkIsTop</td><td><asp:CheckBox ID="chkIsTop" runat="server" /></td></tr>
            <tr><td>rdoEnableYes</td><td><uc:radio_controls ID="rdoEnableYes" runat="server" GroupName="enable" Text="Yes" /></td></tr>
            <tr><td>rdoEnableNo</td><td><uc:radio_controls ID="rdoEnableNo" runat="server" GroupName="enable" Text="No" /></td></tr>
            <tr><td>txtShowTime</td><td><asp:TextBox ID="txtShowTime" runat="server" /></td></tr>
            <tr><td>txtInputTime</td><td><asp:TextBox ID="txtInputTime" runat="server" /></td></tr>
            <tr><td>相关</td><td><uc:SelectRelevant ID="RelevantNews" runat="server" ColumnTypes="News" /> <uc:SelectRelevant ID="RelevantProducts" runat="server" ColumnTypes="Product" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSubmit_Click" /> <span id="btnDel" runat="server"><asp:Button ID="Button2" runat="server" Text="删除" OnClick="LinkButton_Click2" /></span></td></tr>
        </table>
    </form>
</body>
</html>
