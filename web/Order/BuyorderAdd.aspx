<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.BuyorderAdd" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" /><br>
	<asp:Button id="Button3" runat="server" Text="Button3" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	<asp:Label id="Label12" runat="server" /><br>
	<asp:Label id="Label13" runat="server" /><br>
	<asp:Label id="Label14" runat="server" /><br>
	<asp:Label id="Label15" runat="server" /><br>
	<asp:Label id="Label16" runat="server" /><br>
	<asp:Label id="Label17" runat="server" /><br>
	<asp:Label id="Label18" runat="server" /><br>
	<asp:Label id="Label19" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	TextBox1 <asp:TextBox id="TextBox1" runat="server" /><br>
	Melvovex_TalbeTra_Client <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	Melvovex_TalbeTra_Clientid <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	Melvovex_TalbeTra_Department <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	Melvovex_TalbeTra_Employee <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	Melvovex_TalbeTra_Id <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	Melvovex_TalbeTra_Info <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	Melvovex_TalbeTra_Number <asp:TextBox id="Melvovex_TalbeTra_Number" runat="server" /><br>
	Melvovex_TalbeTra_ODepartment <asp:TextBox id="Melvovex_TalbeTra_ODepartment" runat="server" /><br>
	Melvovex_TalbeTra_OEmployee <asp:TextBox id="Melvovex_TalbeTra_OEmployee" runat="server" /><br>
	Melvovex_TalbeTra_OInfo <asp:TextBox id="Melvovex_TalbeTra_OInfo" runat="server" /><br>
	Melvovex_TalbeTra_OTime <asp:TextBox id="Melvovex_TalbeTra_OTime" runat="server" /><br>
	Melvovex_TalbeTra_Oldid <asp:TextBox id="Melvovex_TalbeTra_Oldid" runat="server" /><br>
	Melvovex_TalbeTra_SDepartment <asp:TextBox id="Melvovex_TalbeTra_SDepartment" runat="server" /><br>
	Melvovex_TalbeTra_SEmployee <asp:TextBox id="Melvovex_TalbeTra_SEmployee" runat="server" /><br>
	Melvovex_TalbeTra_SInfo <asp:TextBox id="Melvovex_TalbeTra_SInfo" runat="server" /><br>
	Melvovex_TalbeTra_STime <asp:TextBox id="Melvovex_TalbeTra_STime" runat="server" /><br>
	Melvovex_TalbeTra_Storehouse <asp:TextBox id="Melvovex_TalbeTra_Storehouse" runat="server" /><br>
	Melvovex_TalbeTra_Time <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	Melvovex_TalbeTra_Type <asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /><br>
</form>
</body>
</html>
