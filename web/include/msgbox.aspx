<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.msgbox" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>消息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../Message/Boxframe.htm" Target="main" Text="消息箱" /> |
	<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../Human/Plan.aspx" Target="main" Text="工作任务" /> |
	<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../Office/Notes.aspx" Target="main" Text="公告" />
</form>
</body>
</html>
