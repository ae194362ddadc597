<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Message.Inbox" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>在线消息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Image id="Image2" runat="server" ImageUrl="../images/blank.gif" />
	<asp:ImageButton id="Button1" runat="server" Width="60" Height="20" ImageUrl="../images/blank.gif" AlternateText="收件箱" ToolTip="收件箱" BorderWidth="1" />
	<asp:ImageButton id="Button2" runat="server" Width="60" Height="20" ImageUrl="../images/blank.gif" AlternateText="发件箱" ToolTip="发件箱" BorderWidth="1" />
	<asp:ImageButton id="Button3" runat="server" Width="60" Height="20" ImageUrl="../images/blank.gif" AlternateText="已删除" ToolTip="已删除" BorderWidth="1" />
	<a href="addmsg.aspx?type=New" target="info">写新消息</a>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_From" HeaderText="发信人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_To" HeaderText="收信人"></asp:BoundColumn>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Title" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="Info.aspx?id={0}" Target="info" HeaderText="标题"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_IsChecked" HeaderText="已读"></asp:BoundColumn>
			<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="DelMsg.aspx?id={0}" HeaderText="删除"></asp:HyperLinkColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
