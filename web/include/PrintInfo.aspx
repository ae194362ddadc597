<%@ Page language="c#" %>
<%@ Import Namespace="System.Data" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%
	string title = Convert.ToString(Session["title"]);
	if (Request.QueryString["title"] != null) title = Request.QueryString["title"];
	DataTable table = Session["PrintInfo"] as DataTable;
	if (table == null && Session["PrintInfo"] is DataView) table = ((DataView)Session["PrintInfo"]).ToTable();
	if (table == null && Session["PrintInfo"] is DataSet) table = ((DataSet)Session["PrintInfo"]).Tables[0];
%>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title><%= Server.HtmlEncode(title) %></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<h3 align="center"><%= Server.HtmlEncode(title) %></h3>
<% if (table != null) { %>
<table border="1" cellspacing="0" cellpadding="4" width="100%">
	<tr><% foreach (DataColumn c in table.Columns) { %><th><%= Server.HtmlEncode(c.ColumnName) %></th><% } %></tr>
<% foreach (DataRow r in table.Rows) { %>
	<tr><% foreach (DataColumn c in table.Columns) { %><td><%= Convert.ToString(r[c]) %></td><% } %></tr>
<% } %>
</table>
<% } %>
<p align="center" id="buttons"><input type="button" value="打印" onclick="document.getElementById('buttons').style.display='none';window.print();document.getElementById('buttons').style.display='';"> <input type="button" value="返回" onclick="history.back()"></p>
</body>
</html>
