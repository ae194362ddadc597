<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.whoonline" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>在线用户</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" Text="当前在线用户" Font-Bold="True" />
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
		<Columns>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_name" HeaderText="用户" DataNavigateUrlField="Melvovex_TalbeTra_name" DataNavigateUrlFormatString="whoonline.aspx?name={0}" />
			<asp:BoundColumn DataField="Melvovex_TalbeTra_oldname" HeaderText="曾用名" />
		</Columns>
	</asp:DataGrid>
	<br><b>登录记录</b>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="用户" />
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="登录时间" />
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Ip" HeaderText="IP" />
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
