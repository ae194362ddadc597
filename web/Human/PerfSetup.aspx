<%@ Page language="c#" AutoEventWireup="false" Inherits="FenneLio.HR.PerfSetup" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="保存" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	附加项1 <asp:TextBox id="StarHR_ex1" runat="server" /><br>
	附加项2 <asp:TextBox id="StarHR_ex2" runat="server" /><br>
	附加项3 <asp:TextBox id="StarHR_ex3" runat="server" /><br>
	附加项4 <asp:TextBox id="StarHR_ex4" runat="server" /><br>
	附加项5 <asp:TextBox id="StarHR_ex5" runat="server" /><br>
	附加项6 <asp:TextBox id="StarHR_ex6" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
</form>
</body>
</html>
