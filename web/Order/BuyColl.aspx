<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.BuyColl" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="chart" Namespace="ChartDirector" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="L1" runat="server" /><br>
	<asp:Label id="Label1" runat="server" />
	开始日期 <asp:TextBox id="T1" runat="server" /><br>
	<asp:Label id="Label2" runat="server" />
	结束日期 <asp:TextBox id="T2" runat="server" /><br>
	汇总方式 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">按客户/供应商</asp:ListItem><asp:ListItem Value="1">按产品</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button2" runat="server" Text="统计" /><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Client" HeaderText="客户/供应商"></asp:BoundColumn>
	<asp:BoundColumn DataField="Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Amount" HeaderText="金额"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:Literal id="chartMap" runat="server" /><br>
	<asp:Button id="Button3" runat="server" Text="导出Word" /><br>
	<chart:WebChartViewer id="WebChartViewer1" runat="server" /><br>
	图表 <asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0">数量</asp:ListItem><asp:ListItem Value="1">金额</asp:ListItem></asp:RadioButtonList><br>
</form>
</body>
</html>
