<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.Linkman" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>联系人管理</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">联系人管理</asp:Label></h3>
关键字 <asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="查询" />
<div><asp:RadioButtonList id="RadioButtonList2" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="N" Selected="True">联系人</asp:ListItem><asp:ListItem Value="Y">回收站</asp:ListItem></asp:RadioButtonList></div>
<div><asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1" Width="16" Height="16" />新增 <asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除" ToolTip="删除" BorderWidth="1" Width="16" Height="16" />删除 <asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1" Width="16" Height="16" />打印 <asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出" ToolTip="导出" BorderWidth="1" Width="16" Height="16" />导出 <asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1" Width="16" Height="16" />刷新 <asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1" Width="16" Height="16" />帮助</div>
<asp:Label id="msg" runat="server" ForeColor="Red" /> <asp:Label id="thisid" runat="server" Visible="False" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowSorting="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><a href="#" onclick='window.returnValue="<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name") %>";window.close();return false;'><%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name") %></a></ItemTemplate></asp:TemplateColumn>
		<asp:ButtonColumn Text="编辑" CommandName="Select"></asp:ButtonColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="姓名" SortExpression="Melvovex_TalbeTra_Name"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Sex" HeaderText="性别" SortExpression="Melvovex_TalbeTra_Sex"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="单位" SortExpression="Melvovex_TalbeTra_Client"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Postion" HeaderText="职务" SortExpression="Melvovex_TalbeTra_Postion"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Phone" HeaderText="电话" SortExpression="Melvovex_TalbeTra_Phone"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Mobile" HeaderText="手机" SortExpression="Melvovex_TalbeTra_Mobile"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Email" HeaderText="电子邮件" SortExpression="Melvovex_TalbeTra_Email"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_City" HeaderText="城市" SortExpression="Melvovex_TalbeTra_City"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="linkmanview.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label2" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label3" runat="server">页</asp:Label> <asp:Button id="Btpage" runat="server" Text="跳转" />
<hr><div>生日提醒：<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">当天</asp:ListItem><asp:ListItem Value="1">明天</asp:ListItem><asp:ListItem Value="2">本周</asp:ListItem><asp:ListItem Value="3">本月</asp:ListItem></asp:RadioButtonList>
<b><asp:Label id="Labelbirth" runat="server" /></b></div>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" AllowPaging="False" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="单位"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Birthday" HeaderText="生日"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Phone" HeaderText="电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Mobile" HeaderText="手机"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Email" HeaderText="电子邮件"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
