<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Infopath.pathconfig" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>信息路径类别</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><asp:Label id="Label23" runat="server" Text="类别名称：" /><asp:TextBox id="name" runat="server" /> <asp:Button id="BtPropertyP" runat="server" Text="添加类别" />
		<asp:Button id="Button1" runat="server" Text="返回" /> <asp:Label id="msg" runat="server" ForeColor="Red" /></td></tr>
	<tr><td>
		<asp:DataGrid id="DGp" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20" Width="100%" DataKeyField="Id">
			<Columns>
				<asp:EditCommandColumn EditText="修改" UpdateText="保存" CancelText="取消" />
				<asp:BoundColumn DataField="Id" HeaderText="编号" ReadOnly="True" />
				<asp:BoundColumn DataField="name" HeaderText="类别" />
				<asp:BoundColumn DataField="l1" HeaderText="字段1" />
				<asp:BoundColumn DataField="l2" HeaderText="字段2" />
				<asp:BoundColumn DataField="l3" HeaderText="字段3" />
				<asp:BoundColumn DataField="l4" HeaderText="字段4" />
				<asp:BoundColumn DataField="l5" HeaderText="字段5" />
				<asp:BoundColumn DataField="l6" HeaderText="字段6" />
				<asp:BoundColumn DataField="l7" HeaderText="字段7" />
				<asp:BoundColumn DataField="l8" HeaderText="字段8" />
				<asp:BoundColumn DataField="l9" HeaderText="字段9" />
				<asp:BoundColumn DataField="l10" HeaderText="字段10" />
				<asp:BoundColumn DataField="l11" HeaderText="字段11" />
				<asp:BoundColumn DataField="l12" HeaderText="字段12" />
				<asp:ButtonColumn CommandName="Delete" Text="删除" />
			</Columns>
			<PagerStyle Mode="NumericPages" />
		</asp:DataGrid>
	</td></tr>
</table>
</form>
</body>
</html>
