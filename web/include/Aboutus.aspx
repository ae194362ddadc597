<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.Aboutus" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>关于</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<p><b>企业管理系统</b></p>
	<p>网址：<asp:HyperLink id="Drarevia1" runat="server" NavigateUrl="http://www.vendor-site.example" Target="_blank" /></p>
	<p><asp:HyperLink id="Drarevia5" runat="server" NavigateUrl="http://www.vendor-site.example" Target="_blank" Text="下载" /></p>
	<p><asp:Label id="DrareviaCom" runat="server" /></p>
</form>
</body>
</html>
