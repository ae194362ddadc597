<%@ Page language="c#" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>操作成功</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<%
	string posttype = Convert.ToString(Session["posttype"]);
	string message = "操作成功！";
	if (posttype == "a") message = "添加成功！";
	else if (posttype == "e") message = "修改成功！";
	else if (posttype == "c") message = "复制成功！";
	string postnew = Convert.ToString(Session["postnew"]);
	string postlist = Convert.ToString(Session["postlist"]);
%>
<p><b><%= message %></b></p>
<p>
<% if (postnew != "") { %><a href="<%= Server.HtmlEncode(postnew) %>">继续添加</a> &nbsp; <% } %>
<% if (postlist != "") { %><a href="<%= Server.HtmlEncode(postlist) %>">返回列表</a><% } %>
</p>
</body>
</html>
