<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.leftST" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>菜单</title></head>
<script runat="server">
	// The code-behind declares both HyperLink8 (flag f8) and Hyperlink8 (always on); Mono matches
	// control ids to fields ignoring case, so neither id can be used here: the two links get other
	// ids and are handed to the two fields before the code-behind's Page_Load runs.
	protected override void OnInit(EventArgs e)
	{
		HyperLink8 = HyperLinkF8;
		Hyperlink8 = HyperlinkExit;
		base.OnInit(e);
	}
</script>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="2">
	<tr><td><b>库存管理</b></td></tr>
	<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../Storehouse/Storehouse.aspx" Target="main" Text="仓库设置" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../Storehouse/Product.aspx" Target="main" Text="产品管理" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../Storehouse/InPre.aspx" Target="main" Text="期初库存" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="../Storehouse/Smonth.aspx" Target="main" Text="库存月报" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="../Storehouse/Sday.aspx" Target="main" Text="库存日报" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="../Order/OrderIn.aspx" Target="main" Text="采购入库" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="../Storehouse/OtherIn.aspx" Target="main" Text="其它入库" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLinkF8" runat="server" NavigateUrl="../Storehouse/InOut.aspx" Target="main" Text="库存调拨" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="../Order/BuyCal.aspx?caltype=pre" Target="main" Text="采购统计" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink10" runat="server" NavigateUrl="../Order/BuyColl.aspx?caltype=pre" Target="main" Text="采购汇总" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink11" runat="server" NavigateUrl="../Order/SaleOut.aspx" Target="main" Text="销售出库" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink12" runat="server" NavigateUrl="../Storehouse/OtherOut.aspx" Target="main" Text="其它出库" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink13" runat="server" NavigateUrl="../Storehouse/ProductNum.aspx" Target="main" Text="库存查询" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink14" runat="server" NavigateUrl="../Order/SaleAll.aspx?caltype=pre" Target="main" Text="销售统计" /></td></tr>
	<tr><td><asp:HyperLink id="HyperLink15" runat="server" NavigateUrl="../Order/SaleColl.aspx?caltype=pre" Target="main" Text="销售汇总" /></td></tr>
	<tr><td><b>系统</b></td></tr>
	<tr><td><asp:HyperLink id="Hyperlink16" runat="server" NavigateUrl="whoonline.aspx" Target="main" Text="在线用户" /></td></tr>
	<tr><td><asp:Panel id="Panelconfig" runat="server">
		<a href="EmployeConfig.aspx" target="main">系统设置</a><br>
		<a href="Aboutus.aspx" target="main">关于</a>
	</asp:Panel></td></tr>
	<tr><td><asp:HyperLink id="HyperlinkExit" runat="server" NavigateUrl="Logout.aspx" Target="_top" Text="退出系统" /></td></tr>
</table>
</form>
</body>
</html>
