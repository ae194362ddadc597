<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Employee.LogsCal" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="返回列表" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Calendar id="Calendar1" runat="server" /><br>
	月份 <asp:DropDownList id="MonthSelect" runat="server"></asp:DropDownList><br>
	年份 <asp:DropDownList id="YearSelect" runat="server"></asp:DropDownList><br>
</form>
</body>
</html>
