<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SalePreAdd" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:Label id="Label2" runat="server" />
	单号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label8" runat="server" />
	原单号 <asp:TextBox id="Melvovex_TalbeTra_Oldid" runat="server" /><br>
	<asp:Label id="Label4" runat="server" />
	经办人 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label5" runat="server" />
	部门 <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label6" runat="server" />
	时间 <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label7" runat="server" />
	备注 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="返回" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" Visible="False" /><br>
	<asp:TextBox id="TextBox1" runat="server" /><br>
	客户/供应商 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Button id="Button3" runat="server" Text="保存并添加产品" /><br>
</form>
</body>
</html>
