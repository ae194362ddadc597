<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Help.Allhelp" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>帮助管理</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><asp:Label id="Label1" runat="server" Text="帮助管理" Font-Bold="True" /> <asp:Label id="thisid" runat="server" Visible="False" />
		<asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="添加" ToolTip="添加" />
		<asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="放进回收站" ToolTip="放进回收站" />
		<asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" />
		<asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出" ToolTip="导出" />
		<asp:ImageButton id="btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" />
		<asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="查找：" /><asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="搜索" />
		<asp:Button id="Button1" runat="server" Text="Button1" Visible="False" /> <asp:Label id="msg" runat="server" ForeColor="Red" /></td></tr>
	<tr><td>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" DataKeyField="Melvovex_TalbeTra_Id">
			<Columns>
				<asp:TemplateColumn HeaderText="删除">
					<ItemTemplate>
						<asp:CheckBox id="ChkDelete" runat="server" />
						<asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' />
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_title" HeaderText="标题" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_sname" HeaderText="模块" />
				<asp:BoundColumn DataField="info" HeaderText="内容" />
				<asp:ButtonColumn CommandName="Select" Text="修改" />
			</Columns>
			<PagerStyle Mode="NumericPages" />
		</asp:DataGrid>
	</td></tr>
	<tr><td><asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label3" runat="server" Text="转到第" /><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label4" runat="server" Text="页" />
		<asp:Button id="Btpage" runat="server" Text="转到" /> <asp:DropDownList id="DropDownList1" runat="server" Visible="False"></asp:DropDownList></td></tr>
</table>
</form>
</body>
</html>
