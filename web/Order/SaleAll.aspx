<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SaleCal" %>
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
	<asp:Button id="Button1" runat="server" Text="统计" /><br>
	<asp:Button id="Button2" runat="server" Text="导出Word" /><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="单号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户/供应商"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_PayAmount" HeaderText="已付/已收"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_UnAmount" HeaderText="未付/未收"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Unit" HeaderText="单位"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	图表 <asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0">单据数</asp:ListItem><asp:ListItem Value="1">产品数</asp:ListItem><asp:ListItem Value="2">总金额</asp:ListItem></asp:RadioButtonList><br>
	<chart:WebChartViewer id="WebChartViewer1" runat="server" /><br>
	<asp:Literal id="chartMap" runat="server" /><br>
</form>
</body>
</html>
