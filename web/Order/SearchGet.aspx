<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SearchGet" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	关键字 <asp:TextBox id="TextBox1" runat="server" /><br>
	查询字段 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="Melvovex_TalbeTra_Id">单号</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Client">客户/供应商</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Employee">经办人</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button1" runat="server" Text="搜索" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="单号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户/供应商"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_PayAmount" HeaderText="已付/已收"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_UnAmount" HeaderText="未付/未收"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Button id="Button2" runat="server" Text="导出Word" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
</form>
</body>
</html>
