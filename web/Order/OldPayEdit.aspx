<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.OldPayEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	客户/供应商 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label5" runat="server" />
	金额 <asp:TextBox id="Melvovex_TalbeTra_Amount" runat="server" /><br>
	<asp:Label id="Label6" runat="server" />
	备注 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="保存" /><br>
	<asp:Button id="Button2" runat="server" Text="返回" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
</form>
</body>
</html>
