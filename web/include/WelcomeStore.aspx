<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.include.WelcomeStore" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>仓管首页</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="Image1" runat="server" ImageUrl="../images/blank.gif" AlternateText="仓库" ToolTip="仓库" /> <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../Order/OrderIn.aspx" Text="采购入库" /> <asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="../Order/SaleOut.aspx" Text="销售出库" />
<table width="100%" cellpadding="4">
<tr><td valign="top"><asp:Label id="Label9" runat="server" Text="仓管首页" Font-Bold="True" /></td></tr>
<tr><td valign="top"><table><tr><td valign="top">
<asp:Panel id="Panel1" runat="server"><b><asp:Label id="Label7" runat="server" Text="我的日程" /></b><br>
<asp:Calendar id="Calendar1" runat="server" Width="300px" /></asp:Panel></td><td valign="top">
<asp:Panel id="Panel2" runat="server"><b>我的工作任务</b><br>
<asp:Calendar id="Calendar2" runat="server" Width="300px" /></asp:Panel></td></tr></table></td></tr>
<tr><td valign="top"><b>待入库采购订单</b>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Id" HeaderText="单号" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Order/BuyPre.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="供应商" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>待出库销售订单</b>
<asp:DataGrid id="Datagrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Id" HeaderText="单号" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Order/SalePre.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>产品</b>
<asp:DataGrid id="Datagrid4" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="产品名称" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Storehouse/ProductEdit.aspx?mode=edit&id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>最新客户</b>
<asp:DataGrid id="Datagrid5" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="客户名称" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/ClView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="业务员" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>最新公告</b>
<asp:DataGrid id="Datagrid7" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Title" HeaderText="标题" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Office/NoteView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Author" HeaderText="发布人" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td><asp:Label id="Label1" runat="server" /> <asp:Label id="Label2" runat="server" /><asp:Panel id="Panel11" runat="server"></asp:Panel></td></tr>
</table>
</form>
</body>
</html>
