<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.OtherOut" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>其它出库</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" Font-Bold="True">其它出库</asp:Label><br>
	<asp:Label id="Label2" runat="server">查询：</asp:Label><asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="Melvovex_TalbeTra_Product">产品名称</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Storehouse">仓库</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Spec">规格</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Class">类别</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Employee">经手人</asp:ListItem></asp:DropDownList>
	<asp:TextBox id="TextBox1" runat="server" />
	<asp:Button id="Button1" runat="server" Text="查询" /> <asp:Button id="BtAdd" runat="server" Text="添加" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" ShowFooter="False" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:BoundColumn DataField="Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Storehouse" HeaderText="仓库"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Class" HeaderText="类别"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经手人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="备注"></asp:BoundColumn>
			<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Lgrid" runat="server" />
</form>
</body>
</html>
