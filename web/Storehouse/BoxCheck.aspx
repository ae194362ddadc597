<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Storehouse.BoxCheck" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>装箱记录</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<b>装箱记录</b><br>
	<asp:Label id="Label1" runat="server">箱号</asp:Label><asp:TextBox id="BoxNo" runat="server" />
	<asp:Label id="Label2" runat="server">产品</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" />
	<asp:Label id="Label3" runat="server">经手人</asp:Label><asp:TextBox id="Melvovex_TalbeTra_employee" runat="server" />
	<asp:Label id="Label4" runat="server">编号</asp:Label><asp:TextBox id="Melvovex_TalbeTra_id" runat="server" />
	<asp:Button id="Button1" runat="server" Text="查询" /><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="True" Width="100%" CellPadding="3" BorderWidth="1"></asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" />
</form>
</body>
</html>
