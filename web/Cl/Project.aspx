<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.Project" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>项目管理</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">项目管理</asp:Label></h3>
<asp:Label id="Label2" runat="server">项目名称</asp:Label> <asp:TextBox id="TextBox1" runat="server" />
<asp:Label id="Label3" runat="server">客户</asp:Label> <asp:TextBox id="TextBox2" runat="server" />
<asp:Label id="Label5" runat="server">负责人</asp:Label> <asp:TextBox id="TextBox3" runat="server" />
<asp:Button id="Button1" runat="server" Text="查询" /> <asp:Button id="Button2" runat="server" Text="新增项目" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><a href="#" onclick='window.returnValue=this.innerText;window.close();return false;'><%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Project") %></a></ItemTemplate></asp:TemplateColumn>
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="ProjectId" DataNavigateUrlFormatString="ProjectEdit.aspx?ID={0}"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Project" HeaderText="项目名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="负责人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Order" HeaderText="订单"></asp:BoundColumn>
		<asp:BoundColumn DataField="SumCount" HeaderText="预算"></asp:BoundColumn>
		<asp:BoundColumn DataField="StartTime" HeaderText="开始时间"></asp:BoundColumn>
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="ProjectId" DataNavigateUrlFormatString="projectdelete.aspx?id={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="行动计划" DataNavigateUrlField="add_x" DataNavigateUrlFormatString="../Office/Action.aspx?Client={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label4" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label6" runat="server">页</asp:Label> <asp:Button id="Btpage" runat="server" Text="跳转" />
</form>
</body>
</html>
