<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.include.Welcome1" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>欢迎使用</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
<tr><td valign="top"><asp:Label id="Label9" runat="server" Text="欢迎使用" Font-Bold="True" /></td></tr>
<tr><td valign="top"><table><tr><td valign="top">
<asp:Panel id="Panel1" runat="server"><b><asp:Label id="Label7" runat="server" Text="我的日程" /></b><br>
<asp:Calendar id="Calendar1" runat="server" Width="300px" /></asp:Panel></td><td valign="top">
<asp:Panel id="Panel2" runat="server"><b>我的工作任务</b><br>
<asp:Calendar id="Calendar2" runat="server" Width="300px" /></asp:Panel></td></tr></table></td></tr>
<tr><td valign="top"><b>最新客户</b>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="客户名称" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/ClView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="业务员" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>联系人</b>
<asp:DataGrid id="Datagrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="姓名" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/linkmanview.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>客户服务</b>
<asp:DataGrid id="Datagrid3" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Title" HeaderText="主题" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/ServiceView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="员工" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>客户交往</b>
<asp:DataGrid id="Datagrid4" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="主题" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/CommunionView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>客户投诉</b>
<asp:DataGrid id="Datagrid5" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Client" HeaderText="客户" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/ClientFeedBackEdit.aspx?mode=edit&id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Reason" HeaderText="原因" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>客户建议</b>
<asp:DataGrid id="Datagrid6" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Client" HeaderText="客户" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Cl/ClientSuggestEdit.aspx?mode=edit&id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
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
<tr><td><asp:Label id="Label3" runat="server" /> <asp:Label id="Label4" runat="server" /><asp:Panel id="Panel11" runat="server"></asp:Panel></td></tr>
</table>
</form>
</body>
</html>
