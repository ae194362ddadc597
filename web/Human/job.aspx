<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Human.job" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title>
<script language="javascript">var winprint=window.print; function print(){ winprint.call(window); return false; }</script></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	关键字 <asp:TextBox id="Txtsearch" runat="server" /><br>
	<asp:Button id="Btsearch" runat="server" Text="搜索" /><br>
	<asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除" ToolTip="删除" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出Word" ToolTip="导出Word" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="thisid" runat="server" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" style="display:none" CssClass='<%# DataBinder.Eval(Container.DataItem,"Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="Id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="code" HeaderText="简历编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="jobtype" HeaderText="应聘职位"></asp:BoundColumn>
		<asp:BoundColumn DataField="sex" HeaderText="性别"></asp:BoundColumn>
		<asp:BoundColumn DataField="age" HeaderText="年龄"></asp:BoundColumn>
		<asp:BoundColumn DataField="phone" HeaderText="电话"></asp:BoundColumn>
		<asp:HyperLinkColumn HeaderText="查看" Text="查看" DataNavigateUrlField="Id" DataNavigateUrlFormatString="jobView.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:ButtonColumn Text="修改" HeaderText="修改" CommandName="Select"></asp:ButtonColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Label id="Label2" runat="server" /><br>
	页码 <asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Button id="Btpage" runat="server" Text="转到" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
</form>
</body>
</html>
