<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.TimePast" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>时间计算</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<p><asp:Literal id="Literal1" runat="server" /></p>
	<p><a href="javascript:history.back()">返回</a></p>
</form>
</body>
</html>
