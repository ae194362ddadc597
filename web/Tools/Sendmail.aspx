<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Tools.Sendmail" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>发送邮件</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table cellpadding="4">
	<tr><td colspan="2"><b>发送邮件</b></td></tr>
	<tr><td>收件人姓名</td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="收件人地址(多个用;分开)" /></td><td><asp:TextBox id="TextBox2" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="主题" /></td><td><asp:TextBox id="TextBox3" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label5" runat="server" Text="内容" /></td><td><asp:TextBox id="TextBox4" runat="server" TextMode="MultiLine" Rows="8" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label7" runat="server" Text="发件人" /></td><td><asp:TextBox id="TextBox5" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label8" runat="server" Text="SMTP密码" /></td><td><asp:TextBox id="TextBox6" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label9" runat="server" Text="SMTP服务器" /></td><td><asp:TextBox id="TextBox7" runat="server" Width="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="发送" /></td></tr>
	<tr><td colspan="2"><asp:Label id="w1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
