<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Tools.PubInfo" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>公共信息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:HyperLink id="HyperLink1" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="HyperLink2" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="HyperLink3" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="HyperLink4" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink5" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink6" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink7" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink8" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink9" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink10" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink11" runat="server" Target="_blank" /><br>
	<asp:HyperLink id="Hyperlink12" runat="server" Target="_blank" /><br>
</form>
</body>
</html>
