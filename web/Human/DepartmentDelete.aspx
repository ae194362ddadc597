<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Employee.DepartmentDelete" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	部门编号 <asp:TextBox id="TextBox1" runat="server" ReadOnly="True" /><br>
	<asp:Button id="Button1" runat="server" Text="确定删除" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Button id="Button2" runat="server" Text="返回" /><br>
</form>
</body>
</html>
