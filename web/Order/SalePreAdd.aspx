<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SalePreAdd" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	Melvovex_TalbeTra_Clientid <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	Melvovex_TalbeTra_Id <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	Melvovex_TalbeTra_Oldid <asp:TextBox id="Melvovex_TalbeTra_Oldid" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	Melvovex_TalbeTra_Employee <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	Melvovex_TalbeTra_Department <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	Melvovex_TalbeTra_Time <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	Melvovex_TalbeTra_Info <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" /><br>
	TextBox1 <asp:TextBox id="TextBox1" runat="server" /><br>
	Melvovex_TalbeTra_Client <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Button id="Button3" runat="server" Text="Button3" /><br>
</form>
</body>
</html>
