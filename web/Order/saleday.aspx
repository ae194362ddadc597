<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.saleday" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	年 <asp:TextBox id="TextBox1" runat="server" /><br>
	月 <asp:TextBox id="TextBox2" runat="server" /><br>
	日 <asp:TextBox id="TextBox3" runat="server" /><br>
	值 <asp:TextBox id="TextBox4" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="搜索" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" AllowPaging="True" ShowFooter="True" >
<Columns>
	<asp:BoundColumn DataField="Id" HeaderText="序号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="单号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户/供应商"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid><br>
	查询字段 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="Melvovex_TalbeTra_Id">单号</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Product">产品</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Client">客户/供应商</asp:ListItem><asp:ListItem Value="Melvovex_TalbeTra_Employee">经办人</asp:ListItem></asp:DropDownList><br>
	<asp:Label id="Label2" runat="server" />
	<asp:Button id="Button2" runat="server" Text="导出Word" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
</form>
</body>
</html>
