<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Infopath.Myinfopath" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>信息路径</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server" Text="信息路径" Font-Bold="True" /> <asp:Label id="thisid" runat="server" Visible="False" />
		<asp:ImageButton id="Imagebutton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="添加" ToolTip="添加" />
		<asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="放进回收站" ToolTip="放进回收站" />
		<asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" />
		<asp:ImageButton id="btConfig" runat="server" ImageUrl="../images/blank.gif" AlternateText="类别设置" ToolTip="类别设置" />
		<asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" />
		<asp:HyperLink id="HyperLink1" runat="server" Target="_blank" /></td></tr>
	<tr><td colspan="2"><asp:Label id="Label2" runat="server" Text="查找：" /><asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="搜索" />
		<asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
	<tr><td valign="top" width="160">类别：<br><asp:ListBox id="ListBox1" runat="server" Rows="15" Width="150px" AutoPostBack="True"></asp:ListBox></td>
	<td valign="top">
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
			<Columns>
				<asp:TemplateColumn HeaderText="删除">
					<ItemTemplate>
						<asp:CheckBox id="ChkDelete" runat="server" />
						<asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' />
					</ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="Id" HeaderText="编号" />
				<asp:BoundColumn DataField="t1" HeaderText="字段1" />
				<asp:BoundColumn DataField="t2" HeaderText="字段2" />
				<asp:BoundColumn DataField="t3" HeaderText="字段3" />
				<asp:BoundColumn DataField="t4" HeaderText="字段4" />
				<asp:BoundColumn DataField="t5" HeaderText="字段5" />
				<asp:BoundColumn DataField="t6" HeaderText="字段6" />
				<asp:BoundColumn DataField="t7" HeaderText="字段7" />
				<asp:ButtonColumn CommandName="Select" Text="修改" />
			</Columns>
			<PagerStyle Mode="NumericPages" />
		</asp:DataGrid>
		<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label3" runat="server" Text="转到第" /><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList>页 <asp:Button id="Btpage" runat="server" Text="转到" />
	</td></tr>
</table>
</form>
</body>
</html>
