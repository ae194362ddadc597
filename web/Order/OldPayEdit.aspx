<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.OldPayEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	Melvovex_TalbeTra_Client <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	Melvovex_TalbeTra_Amount <asp:TextBox id="Melvovex_TalbeTra_Amount" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	Melvovex_TalbeTra_Info <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	Melvovex_TalbeTra_Clientid <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
</form>
</body>
</html>
