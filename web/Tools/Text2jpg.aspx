<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Tools.Text2jpg" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>文字转图片</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table cellpadding="4">
	<tr><td colspan="2"><asp:Image id="Image1" runat="server" ImageUrl="../images/blank.gif" /> <b>文字转图片</b> <asp:Image id="Image2" runat="server" ImageUrl="../images/blank.gif" /></td></tr>
	<tr><td><asp:Label id="Label1" runat="server" Text="宽度" /></td><td><asp:TextBox id="TextBox1" runat="server" Text="300" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="高度" /></td><td><asp:TextBox id="TextBox2" runat="server" Text="50" /></td></tr>
	<tr><td><asp:Label id="Label6" runat="server" Text="文字颜色" /></td><td><asp:TextBox id="TextBox3" runat="server" Text="#000000" /></td></tr>
	<tr><td><asp:Label id="Label5" runat="server" Text="背景颜色" /></td><td><asp:TextBox id="Textbox5" runat="server" Text="#FFFFFF" /></td></tr>
	<tr><td><asp:Label id="Label4" runat="server" Text="字号" /></td><td><asp:TextBox id="TextBox4" runat="server" Text="20" /></td></tr>
	<tr><td><asp:Label id="Label8" runat="server" Text="文字" /></td><td><asp:TextBox id="Textbox8" runat="server" Width="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="生成图片" /> <asp:Label id="Label3" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
