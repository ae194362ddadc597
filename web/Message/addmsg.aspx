<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Message.AddMsg" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>在线消息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3><asp:Label id="Label1" runat="server">在线消息</asp:Label></h3>
	<asp:Label id="Label2" runat="server">发信人</asp:Label>: <asp:Label id="Melvovex_TalbeTra_From" runat="server" /><br>
	<asp:Label id="Label3" runat="server">发送对象</asp:Label>: <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	标题: <asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" Columns="50" /><br>
	类型: <asp:DropDownList id="Melvovex_TalbeTra_Type" runat="server"><asp:ListItem>普通消息</asp:ListItem><asp:ListItem>重要消息</asp:ListItem><asp:ListItem>紧急消息</asp:ListItem></asp:DropDownList><br>
	内容:<br><asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /><br>
	<asp:CheckBox id="CheckBox1" runat="server" Text="同时发送外部Email" /> 外部Email: <asp:TextBox id="Melvovex_TalbeTra_Email" runat="server" /><br>
	<asp:CheckBox id="Checkbox2" runat="server" AutoPostBack="True" Text="加密内容" />
	<asp:Label id="LM1" runat="server" Visible="False">密码(8位)</asp:Label> <asp:TextBox id="TM1" runat="server" Visible="False" />
	<asp:CheckBox id="CheckBox3" runat="server" AutoPostBack="True" Visible="False" Text="第二密码" />
	<asp:Label id="LM2" runat="server" Visible="False">第二密码(8位)</asp:Label> <asp:TextBox id="TM2" runat="server" Visible="False" Text="12345678" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" ForeColor="Red" Visible="False"></asp:DataGrid>
	<asp:Label id="Msg" runat="server" ForeColor="Red" /> <asp:Label id="Msg1" runat="server" ForeColor="Red" /><asp:Label id="Label5" runat="server" /><br>
	<asp:Button id="Button2" runat="server" Text="发送" /> <asp:Button id="Button3" runat="server" Text="查看消息" /> <asp:Button id="Button1" runat="server" Text="关闭" OnClientClick="window.close();return false;" />
</form>
</body>
</html>
