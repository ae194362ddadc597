<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Help.help" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>帮助</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><asp:Label id="Label1" runat="server" Text="帮助信息" Font-Bold="True" /> <asp:Label id="thisid" runat="server" Visible="False" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="标题：" /><asp:Label id="Melvovex_TalbeTra_title" runat="server" Font-Bold="True" /></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="模块：" /><asp:Label id="Melvovex_TalbeTra_sname" runat="server" /></td></tr>
	<tr><td><asp:Label id="Label5" runat="server" Text="内容：" /><br><asp:Label id="Melvovex_TalbeTra_Info" runat="server" /></td></tr>
	<tr><td><asp:Button id="btPrint" runat="server" Text="打印" /> <asp:Label id="Label6" runat="server" /> <asp:Label id="msg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
