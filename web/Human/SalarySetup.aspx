<%@ Page language="c#" AutoEventWireup="false" Inherits="FenneLio.HR.SalarySetup" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="保存" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	加项1 <asp:TextBox id="StarHR_plus1" runat="server" /><br>
	加项2 <asp:TextBox id="StarHR_plus2" runat="server" /><br>
	加项3 <asp:TextBox id="StarHR_plus3" runat="server" /><br>
	加项4 <asp:TextBox id="StarHR_plus4" runat="server" /><br>
	加项5 <asp:TextBox id="StarHR_plus5" runat="server" /><br>
	加项6 <asp:TextBox id="StarHR_plus6" runat="server" /><br>
	加项7 <asp:TextBox id="StarHR_plus7" runat="server" /><br>
	加项8 <asp:TextBox id="StarHR_plus8" runat="server" /><br>
	加项9 <asp:TextBox id="StarHR_plus9" runat="server" /><br>
	减项1 <asp:TextBox id="StarHR_reduce1" runat="server" /><br>
	减项2 <asp:TextBox id="StarHR_reduce2" runat="server" /><br>
	减项3 <asp:TextBox id="StarHR_reduce3" runat="server" /><br>
	减项4 <asp:TextBox id="StarHR_reduce4" runat="server" /><br>
	减项5 <asp:TextBox id="StarHR_reduce5" runat="server" /><br>
	减项6 <asp:TextBox id="StarHR_reduce6" runat="server" /><br>
	减项7 <asp:TextBox id="StarHR_reduce7" runat="server" /><br>
	减项8 <asp:TextBox id="StarHR_reduce8" runat="server" /><br>
	减项9 <asp:TextBox id="StarHR_reduce9" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
</form>
</body>
</html>
