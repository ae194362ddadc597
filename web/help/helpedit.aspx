<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Help.Helpedit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>编辑帮助</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server" Text="帮助信息" Font-Bold="True" /> <asp:Label id="thisid" runat="server" Visible="False" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="标题" /></td><td><asp:TextBox id="Melvovex_TalbeTra_title" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="模块" /></td><td><asp:TextBox id="Melvovex_TalbeTra_sname" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label4" runat="server" Text="内容" /></td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="BtNew" runat="server" Text="添加" /> <asp:Button id="BtEdit" runat="server" Text="修改" />
		<input type="button" value="关闭" onclick="window.close();"> <asp:Label id="msg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
