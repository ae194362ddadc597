<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.BuyorderAdd" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="返回" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" Visible="False" /><br>
	<asp:Button id="Button3" runat="server" Text="保存并付款" /><br>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label10" runat="server" />
	<asp:Label id="Label11" runat="server" />
	<asp:Label id="Label12" runat="server" />
	<asp:Label id="Label13" runat="server" />
	<asp:Label id="Label14" runat="server" />
	<asp:Label id="Label15" runat="server" />
	<asp:Label id="Label16" runat="server" />
	<asp:Label id="Label17" runat="server" />
	<asp:Label id="Label18" runat="server" />
	<asp:Label id="Label19" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label4" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label7" runat="server" />
	<asp:Label id="Label8" runat="server" />
	<asp:Label id="Label9" runat="server" />
	<asp:Label id="Msg" runat="server" /><br>
	<asp:TextBox id="TextBox1" runat="server" /><br>
	客户/供应商 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	部门 <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	经办人 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	单号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	备注 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	票据号 <asp:TextBox id="Melvovex_TalbeTra_Number" runat="server" /><br>
	收付款部门 <asp:TextBox id="Melvovex_TalbeTra_ODepartment" runat="server" /><br>
	收付款人 <asp:TextBox id="Melvovex_TalbeTra_OEmployee" runat="server" /><br>
	收付款说明 <asp:TextBox id="Melvovex_TalbeTra_OInfo" runat="server" /><br>
	收付款时间 <asp:TextBox id="Melvovex_TalbeTra_OTime" runat="server" /><br>
	原单号 <asp:TextBox id="Melvovex_TalbeTra_Oldid" runat="server" /><br>
	库管部门 <asp:TextBox id="Melvovex_TalbeTra_SDepartment" runat="server" /><br>
	库管员 <asp:TextBox id="Melvovex_TalbeTra_SEmployee" runat="server" /><br>
	出入库说明 <asp:TextBox id="Melvovex_TalbeTra_SInfo" runat="server" /><br>
	出入库时间 <asp:TextBox id="Melvovex_TalbeTra_STime" runat="server" /><br>
	仓库 <asp:TextBox id="Melvovex_TalbeTra_Storehouse" runat="server" /><br>
	时间 <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	收付款方式 <asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /><br>
</form>
</body>
</html>
