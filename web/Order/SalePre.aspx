<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SalePre" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label1" runat="server" />
	关键字 <asp:TextBox id="TextBox1" runat="server" /><br>
	查询字段 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="Melvovex_TalbeTra_Id">单号</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Client">客户/供应商</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Employee">经办人</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button1" runat="server" Text="搜索" /><br>
	<asp:Button id="BtAdd" runat="server" Text="新建销售订单" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" >
<Columns>
	<asp:HyperLinkColumn HeaderText="单号" DataTextField="Melvovex_TalbeTra_Id" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="SalePre.aspx?id={0}"></asp:HyperLinkColumn>
	<asp:HyperLinkColumn HeaderText="操作" Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="SalePreAdd1.aspx?id={0}"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Oldid" HeaderText="原单号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户/供应商"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="留言"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="留言人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Unit" HeaderText="单位"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="huoqi" HeaderText="交货期"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
</form>
</body>
</html>
