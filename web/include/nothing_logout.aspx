<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.nothing_logout" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>退出</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<p>您已退出系统。</p>
	<p><asp:Label id="Label1" runat="server" Visible="False" /></p>
	<p><asp:Label id="Label2" runat="server" /></p>
	<p><a href="../default.aspx" target="_top">重新登录</a></p>
</form>
</body>
</html>
