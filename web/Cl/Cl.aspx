<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.Cl" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>企业管理</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">企业管理</asp:Label></h3>
关键字 <asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="查询" />
<div><asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1" Width="16" Height="16" />新增 <asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除" ToolTip="删除" BorderWidth="1" Width="16" Height="16" />删除 <asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1" Width="16" Height="16" />打印 <asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出" ToolTip="导出" BorderWidth="1" Width="16" Height="16" />导出 <asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1" Width="16" Height="16" />刷新 <asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1" Width="16" Height="16" />帮助</div>
<asp:Label id="msg" runat="server" ForeColor="Red" /> <asp:Label id="thisid" runat="server" Visible="False" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowSorting="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:HyperLinkColumn Text="相关" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="clredi.aspx?clid={0}"></asp:HyperLinkColumn>
		<asp:ButtonColumn Text="编辑" CommandName="Select"></asp:ButtonColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="名称" SortExpression="Melvovex_TalbeTra_Name"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_ClinetType" HeaderText="类型" SortExpression="Melvovex_TalbeTra_ClinetType"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Linkman" HeaderText="联系人" SortExpression="Melvovex_TalbeTra_Linkman"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Phone" HeaderText="电话" SortExpression="Melvovex_TalbeTra_Phone"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Fax" HeaderText="传真" SortExpression="Melvovex_TalbeTra_Fax"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_City" HeaderText="城市" SortExpression="Melvovex_TalbeTra_City"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Region" HeaderText="地区" SortExpression="Melvovex_TalbeTra_Region"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="负责人" SortExpression="Melvovex_TalbeTra_Employee"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="ClView.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn Text="联系记录" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="clredi.aspx?clid={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label2" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label3" runat="server">页</asp:Label> <asp:Button id="Btpage" runat="server" Text="跳转" />
<asp:Button id="Button1" runat="server" Text="合并添加" /> <asp:Label id="a" runat="server" />
<h4><asp:Label id="Label4" runat="server">联系人</asp:Label></h4>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" AllowPaging="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="LinkmanEdit.aspx?mode=edit&id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Postion" HeaderText="职务"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Phone" HeaderText="电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Mobile" HeaderText="手机"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Email" HeaderText="电子邮件"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<h4><asp:Label id="Label5" runat="server">交流记录</asp:Label></h4>
<asp:DataGrid id="Datagrid3" runat="server" AutoGenerateColumns="False" AllowPaging="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="CommunionEdit.aspx?mode=edit&id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="主题"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Linkman" HeaderText="联系人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="负责人"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<h4><asp:Label id="Label6" runat="server">服务记录</asp:Label></h4>
<asp:DataGrid id="Datagrid4" runat="server" AutoGenerateColumns="False" AllowPaging="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="ServiceEdit.aspx?mode=edit&id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Title" HeaderText="服务主题"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Way" HeaderText="方式"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="负责人"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
