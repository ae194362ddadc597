<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Config.Backup" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>数据备份</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table cellpadding="4">
	<tr><td colspan="2"><asp:Image id="Image1" runat="server" ImageUrl="../images/blank.gif" /> <b>数据库备份</b></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="数据库名" /></td><td><asp:TextBox id="TextBox2" runat="server" Text="Enterprise" /></td></tr>
	<tr><td><asp:Label id="Label1" runat="server" Text="备份到(服务器上的文件路径)" /></td><td><asp:TextBox id="TextBox1" runat="server" Width="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="备份数据库" /></td></tr>
	<tr><td colspan="2"><asp:Image id="Image2" runat="server" ImageUrl="../images/blank.gif" /> <asp:Label id="Label2" runat="server" Text="清除所有进销存数据（采购、销售、报价、仓库）" /></td></tr>
	<tr><td></td><td><asp:Button id="Button2" runat="server" Text="清除数据" /></td></tr>
	<tr><td colspan="2"><asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
