<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Human.Department" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
	<Columns>
		<asp:HyperLinkColumn HeaderText="选择" DataTextField="Name" DataNavigateUrlField="Name" DataNavigateUrlFormatString="javascript:if(window.opener){{window.opener.document.forms[0].elements['Melvovex_TalbeTra_Department'].value='{0}';}}window.close();"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="DepartMentCode" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Name" HeaderText="部门名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="Manager" HeaderText="部门经理"></asp:BoundColumn>
		<asp:BoundColumn DataField="Phone" HeaderText="电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="Fax" HeaderText="传真"></asp:BoundColumn>
		<asp:BoundColumn DataField="Address" HeaderText="地址"></asp:BoundColumn>
		<asp:BoundColumn DataField="Btime" HeaderText="成立时间"></asp:BoundColumn>
		<asp:HyperLinkColumn HeaderText="编辑" Text="察看" DataNavigateUrlField="DepartMentCode" DataNavigateUrlFormatString="DepartmentEdit.aspx?ID={0}"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn HeaderText="删除" Text="删除" DataNavigateUrlField="DepartMentCode" DataNavigateUrlFormatString="DepartmentDelete.aspx?id={0}"></asp:HyperLinkColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Button id="Button1" runat="server" Text="搜索" /><br>
	<asp:Button id="Button2" runat="server" Text="新增部门" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	部门编号 <asp:TextBox id="TextBox1" runat="server" /><br>
	部门名称 <asp:TextBox id="TextBox2" runat="server" /><br>
	部门经理 <asp:TextBox id="TextBox3" runat="server" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
</form>
</body>
</html>
