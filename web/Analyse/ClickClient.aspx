<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Analyse.ClickClient" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="chart" Namespace="ChartDirector" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户月度分析</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>客户月度分析（点击月份查看客户类型）</h3>
<chart:WebChartViewer id="chartImg" runat="server" /><br>
<a href="AnalyseView1.aspx">返回</a>
</form>
</body>
</html>
