<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.List" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>库存商品盘点</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="L1" runat="server" Font-Bold="True" /><br>
	<asp:Label id="Label3" runat="server">从</asp:Label><asp:TextBox id="T1" runat="server" /><asp:Label id="Label4" runat="server">到</asp:Label><asp:TextBox id="T2" runat="server" /><asp:Label id="Label5" runat="server">统计方式</asp:Label>
	<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem>按仓库</asp:ListItem><asp:ListItem>按产品</asp:ListItem></asp:DropDownList>
	<asp:Button id="Button2" runat="server" Text="统计" /><br>
	<asp:Label id="ll1" runat="server" Font-Bold="True">入库合计</asp:Label>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" AllowPaging="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:BoundColumn DataField="Storehouse" HeaderText="仓库"></asp:BoundColumn>
			<asp:BoundColumn DataField="Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Spec" HeaderText="规格"></asp:BoundColumn>
			<asp:BoundColumn DataField="Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Amount" HeaderText="金额"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Label1" runat="server" Font-Bold="True">出库合计</asp:Label>
	<asp:DataGrid id="Datagrid1" runat="server" AutoGenerateColumns="False" AllowPaging="False" ShowFooter="True" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:BoundColumn DataField="Storehouse" HeaderText="仓库"></asp:BoundColumn>
			<asp:BoundColumn DataField="Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Spec" HeaderText="规格"></asp:BoundColumn>
			<asp:BoundColumn DataField="Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Amount" HeaderText="金额"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Label2" runat="server" Font-Bold="True">明细</asp:Label> <asp:Button id="Button1" runat="server" Text="导出Word" />
	<asp:DataGrid id="Datagrid3" runat="server" AutoGenerateColumns="False" AllowPaging="False" ShowFooter="False" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:BoundColumn DataField="Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Storehouse" HeaderText="仓库"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="出入"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Class" HeaderText="类别"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经手人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="备注"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" /><asp:Label id="Label6" runat="server" />
</form>
</body>
</html>
