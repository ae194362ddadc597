<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.EmConfigEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>配置内容</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<table cellpadding="4">
	<tr><td colspan="2"><b>配置内容</b> <asp:Button id="Button1" runat="server" Text="配置" Visible="False" />
		<asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" Visible="False" /></td></tr>
	<tr><td><asp:Label id="Label1" runat="server" Text="内容" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="类型" /></td><td><asp:DropDownList id="Melvovex_TalbeTra_Ctype" runat="server"></asp:DropDownList></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="数值表示" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Num" runat="server" /></td></tr>
	<tr><td><asp:Label id="Label6" runat="server" Text="说明" /></td><td><asp:TextBox id="Melvovex_TalbeTra_info" runat="server" TextMode="MultiLine" Rows="4" Width="300px" /></td></tr>
	<tr><td>放进回收站</td><td><asp:CheckBox id="DeleteFlag" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Button id="BtSubmit" runat="server" Text="提交" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /> <asp:Button id="Button2" runat="server" Text="返回" />
		<asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
</table>
</asp:Panel>
<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="False" Visible="False">
	<Columns>
		<asp:BoundColumn DataField="MainCaption" HeaderText="项目" />
		<asp:BoundColumn DataField="Value" HeaderText="输入值" />
		<asp:BoundColumn DataField="ValidateMessage" HeaderText="提示" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
