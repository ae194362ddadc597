<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Analyse.AnalyseView1" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="chart" Namespace="ChartDirector" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户年度分析</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label3" runat="server">客户年度分析（点击年份查看各月）</asp:Label></h3>
<asp:Button id="Button1" runat="server" Text="按属性统计" /> <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="Viewclient.aspx">返回</asp:HyperLink><br>
<chart:WebChartViewer id="chartImg" runat="server" />
</form>
</body>
</html>
