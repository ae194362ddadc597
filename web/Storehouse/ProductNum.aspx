<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Storehouse.ProductNum" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>库存汇总</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<b>库存汇总</b><br>
	<asp:Label id="Label1" runat="server">按产品和规格：</asp:Label><asp:TextBox id="Txtsearch" runat="server" /> 从 <asp:TextBox id="T1" runat="server" /> 到 <asp:TextBox id="T2" runat="server" /> <asp:Button id="Button1" runat="server" Text="查询" />
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" ShowFooter="False" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:ButtonColumn Text="查看" CommandName="Select" HeaderText="查看"></asp:ButtonColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Productid" HeaderText="产品编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_spec" HeaderText="规格"></asp:BoundColumn>
			<asp:BoundColumn DataField="num" HeaderText="库存"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Label2" runat="server">按产品：</asp:Label><asp:TextBox id="Textbox1" runat="server" /> 从 <asp:TextBox id="T3" runat="server" /> 到 <asp:TextBox id="T4" runat="server" /> <asp:Button id="Button2" runat="server" Text="查询" />
	<asp:DataGrid id="Datagrid3" runat="server" AutoGenerateColumns="False" AllowPaging="True" ShowFooter="False" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:ButtonColumn Text="查看" CommandName="Select" HeaderText="查看"></asp:ButtonColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Productid" HeaderText="产品编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="num" HeaderText="库存"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Label3" runat="server">按仓库和产品：</asp:Label><asp:TextBox id="Textbox2" runat="server" /> 从 <asp:TextBox id="T5" runat="server" /> 到 <asp:TextBox id="T6" runat="server" /> <asp:Button id="Button3" runat="server" Text="查询" />
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" AllowPaging="True" ShowFooter="False" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:ButtonColumn Text="查看" CommandName="Select" HeaderText="查看"></asp:ButtonColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Productid" HeaderText="产品编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Storehouse" HeaderText="仓库"></asp:BoundColumn>
			<asp:BoundColumn DataField="num" HeaderText="库存"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
