<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.foot" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="include/Css.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NewMessage" Src="include/NewMessage.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>模块</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="include/WelRedi.aspx" Target="main" Text="首页" /> |
	<asp:HyperLink id="Hyperlink2" runat="server" NavigateUrl="Cl/Cl.aspx?type=1" Target="main" Text="客户" /> |
	<asp:HyperLink id="Hyperlink3" runat="server" NavigateUrl="Office/Notes.aspx" Target="main" Text="办公" /> |
	<asp:HyperLink id="Hyperlink4" runat="server" NavigateUrl="Human/EmpList.aspx" Target="main" Text="人事" /> |
	<asp:HyperLink id="Hyperlink5" runat="server" NavigateUrl="Order/BuyPre.aspx" Target="main" Text="采购" /> |
	<asp:HyperLink id="Hyperlink6" runat="server" NavigateUrl="Order/SalePre.aspx" Target="main" Text="销售" /> |
	<asp:HyperLink id="Hyperlink7" runat="server" NavigateUrl="Storehouse/Storehouse.aspx" Target="main" Text="仓管" /> |
	<asp:HyperLink id="Hyperlink8" runat="server" NavigateUrl="Order/SaleOrder.aspx" Target="main" Text="财务" />
	&nbsp;&nbsp; <uc1:NewMessage id="NewMessage1" runat="server" />
</form>
</body>
</html>
