<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.ProjectDelete" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>删除项目</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">删除项目</asp:Label></h3>
项目编号 <asp:TextBox id="TextBox1" runat="server" ReadOnly="True" />
<asp:Button id="Button1" runat="server" Text="确定删除" /> <asp:Button id="Button2" runat="server" Text="返回" />
<br><asp:Label id="Label2" runat="server" ForeColor="Red" />
</form>
</body>
</html>
