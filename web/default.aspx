<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor._Default" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>用户登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="560" cellpadding="4">
	<tr><td colspan="2"><asp:Image id="Image1" runat="server" ImageUrl="images/login.gif" /> <asp:Label id="softname" runat="server" /></td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="Name" runat="server" /></td></tr>
	<tr><td>密　码：</td><td><asp:TextBox id="PassWord" runat="server" TextMode="Password" /></td></tr>
	<tr><td>界面：</td><td>
		<asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem Value="3" Selected="True">左侧菜单</asp:ListItem>
			<asp:ListItem Value="2">顶部菜单</asp:ListItem>
		</asp:RadioButtonList></td></tr>
	<tr><td></td><td><asp:Button id="Btlogin" runat="server" Text="登录" /> <asp:Button id="Btclear" runat="server" Text="清除" />
		<asp:Label id="Label3" runat="server" ForeColor="Red" /></td></tr>
	<tr><td colspan="2"><asp:Label id="company" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Label id="Copyname" runat="server" /> <asp:Label id="msg" runat="server" /> <asp:Label id="Label1" runat="server" /></td></tr>
	<tr><td colspan="2">
		<asp:HyperLink id="Drarevia1" runat="server" Text="首页" /> <asp:Label id="L1" runat="server" Text="|" />
		<asp:HyperLink id="Drarevia2" runat="server" Text="产品" /> <asp:Label id="L2" runat="server" Text="|" />
		<asp:HyperLink id="Drarevia3" runat="server" Text="联系" /> <asp:Label id="L3" runat="server" Text="|" />
		<asp:HyperLink id="Drarevia4" runat="server" Text="帮助" /> <asp:Label id="L4" runat="server" Text="|" />
		<asp:HyperLink id="Drarevia5" runat="server" Text="下载" /> <asp:HyperLink id="Crmbuy" runat="server" Text="购买" /></td></tr>
	<tr><td colspan="2"><asp:Label id="DrareviaCom" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
