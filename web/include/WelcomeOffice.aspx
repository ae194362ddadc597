<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.WelcomeOffice" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公首页</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
<tr><td valign="top"><asp:Label id="Label9" runat="server" Text="办公首页" Font-Bold="True" /></td></tr>
<tr><td valign="top"><table><tr><td valign="top">
<asp:Panel id="Panel1" runat="server"><b><asp:Label id="Label7" runat="server" Text="我的日程" /></b><br>
<asp:Calendar id="Calendar1" runat="server" Width="300px" /></asp:Panel></td><td valign="top">
<asp:Panel id="Panel2" runat="server"><b>我的工作任务</b><br>
<asp:Calendar id="Calendar2" runat="server" Width="300px" /></asp:Panel></td></tr></table></td></tr>
<tr><td valign="top"><b>部门任务</b>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="任务" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Human/DepPlanView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Author" HeaderText="发布人" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_EndTime" HeaderText="结束时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>知识库</b>
<asp:DataGrid id="Datagrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="标题" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Office/KnowledgeView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Class" HeaderText="类别" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>会议</b>
<asp:DataGrid id="Datagrid3" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="主题" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Office/MeetingView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_StartTime" HeaderText="开始时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>工作日志</b>
<asp:DataGrid id="Datagrid4" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="员工" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Human/LogsView.aspx?id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
</Columns>
</asp:DataGrid></td></tr>
<tr><td valign="top"><b>文件</b>
<asp:DataGrid id="Datagrid5" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
<Columns>
<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" HeaderText="文件名" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="../Office/file.aspx?mode=download&file_id={0}" />
<asp:BoundColumn DataField="Melvovex_TalbeTra_Size" HeaderText="大小" />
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
