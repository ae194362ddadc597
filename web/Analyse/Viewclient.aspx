<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Analyse.Viewclient" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户分析</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>客户分析</h3>
	<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="AnalyseView.aspx">按属性统计客户</asp:HyperLink><br>
	<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="AnalyseView1.aspx">按年度统计客户</asp:HyperLink><br>
</form>
</body>
</html>
