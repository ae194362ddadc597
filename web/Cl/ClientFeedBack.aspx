<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.ClientFeedback" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户投诉</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">客户投诉</asp:Label></h3>
关键字 <asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="查询" />
<div><asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1" Width="16" Height="16" />新增 <asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除" ToolTip="删除" BorderWidth="1" Width="16" Height="16" />删除 <asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1" Width="16" Height="16" />打印 <asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出" ToolTip="导出" BorderWidth="1" Width="16" Height="16" />导出 <asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1" Width="16" Height="16" />刷新 <asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1" Width="16" Height="16" />帮助</div>
<asp:Label id="Msg" runat="server" ForeColor="Red" /> <asp:Label id="thisid" runat="server" Visible="False" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:ButtonColumn Text="编辑" CommandName="Select"></asp:ButtonColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Client" HeaderText="客户"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Linkman" HeaderText="联系人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Reason" HeaderText="投诉原因"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="受理人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Rate" HeaderText="处理结果"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label2" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label3" runat="server">页</asp:Label> <asp:Button id="Btpage" runat="server" Text="跳转" />
</form>
</body>
</html>
