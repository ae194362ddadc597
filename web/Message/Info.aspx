<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Message.Info" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>在线消息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3><asp:Image id="Image1" runat="server" ImageUrl="../images/blank.gif" /><asp:Label id="Label1" runat="server">在线消息</asp:Label></h3>
	<asp:Label id="Label2" runat="server">发信人</asp:Label>: <asp:Label id="Melvovex_TalbeTra_From" runat="server" /><br>
	<asp:Label id="Label4" runat="server">收信人</asp:Label>: <asp:Label id="Melvovex_TalbeTra_To" runat="server" /><br>
	<asp:Label id="Label6" runat="server">发送时间</asp:Label>: <asp:Label id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label8" runat="server">外部邮箱</asp:Label>: <asp:Label id="Melvovex_TalbeTra_Email" runat="server" /><br>
	<asp:Label id="Label3" runat="server">标题</asp:Label>: <asp:Label id="Melvovex_TalbeTra_Title" runat="server" /><br>
	<asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /><br>
	<asp:Button id="Button5" runat="server" Text="解密" />
	<asp:Panel id="Panel1" runat="server" Visible="False">
		<asp:Label id="Label5" runat="server">密码(8位)</asp:Label> <asp:TextBox id="TM1" runat="server" />
		<asp:Label id="LM2" runat="server">第二密码</asp:Label> <asp:TextBox id="TM2" runat="server" Text="12345678" />
		<asp:Button id="Button4" runat="server" Text="解密内容" />
	</asp:Panel>
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
	<asp:Button id="Button1" runat="server" Text="写新消息" /> <asp:Button id="Button2" runat="server" Text="回复" /> <asp:Button id="Button3" runat="server" Text="打印" />
	<a href="inbox.aspx">收件箱</a><br>
	<asp:Image id="Image2" runat="server" ImageUrl="../images/blank.gif" /><asp:Label id="Label7" runat="server">附件</asp:Label> <asp:Button id="BtFile" runat="server" Text="上传附件" />
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%">
		<Columns>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" Target="_blank" HeaderText="附件"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
