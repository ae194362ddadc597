<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SaleSearch" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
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
	<asp:Label id="Label3" runat="server" />
	客户/供应商 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label4" runat="server" />
	经办人 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="搜索" /><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="单号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_PayAmount" HeaderText="已收"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:Label id="Label5" runat="server" />
	单号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label6" runat="server" />
	产品 <asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" /><br>
	<asp:Label id="Label7" runat="server" />
	规格 <asp:TextBox id="Melvovex_TalbeTra_Spec" runat="server" /><br>
	<asp:Button id="Button2" runat="server" Text="导出Word" /><br>
</form>
</body>
</html>
