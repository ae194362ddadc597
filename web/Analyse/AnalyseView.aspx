<%@ Page language="c#" AutoEventWireup="false" Inherits="LansaTix.Crm.AnalyseView" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="chart" Namespace="ChartDirector" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户属性分析</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label3" runat="server">客户属性分析</asp:Label></h3>
<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal">
	<asp:ListItem Value="Melvovex_TalbeTra_ClinetType" Selected="True">客户类型</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_Character">企业性质</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_Vocation">行业</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_Relation">客户来源</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_Region">地区</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_City">城市</asp:ListItem>
	<asp:ListItem Value="Melvovex_TalbeTra_Employee">负责人</asp:ListItem>
</asp:RadioButtonList>
<asp:Button id="Button1" runat="server" Text="按年度统计" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="Viewclient.aspx">返回</asp:HyperLink><br>
<chart:WebChartViewer id="chartImg" runat="server" />
</form>
</body>
</html>
