<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.DoSelect" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>选择</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="2">
		<Columns>
			<asp:TemplateColumn HeaderText="名称">
				<ItemTemplate><a href="#" onclick="window.returnValue=this.innerText;window.close();return false;"><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name").ToString()) %></a></ItemTemplate>
			</asp:TemplateColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Ctype" HeaderText="类别" />
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="说明" />
		</Columns>
	</asp:DataGrid>
	<asp:HyperLink id="HyperLink1" runat="server" Visible="False" NavigateUrl="EsystemConfig.aspx" Target="_blank" Text="维护选项" />
</form>
</body>
</html>
