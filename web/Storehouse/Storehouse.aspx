<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.Storehouse" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>仓库管理</title>
<script language="javascript">
function pick(id, name) {
	var f = location.search.match(/[?&]f=([^&]*)/);
	var o = opener ? opener.document : null;
	if (o) {
		var t = o.getElementById(f ? f[1] : "Melvovex_TalbeTra_Storehouse");
		if (t) t.value = name;
		var i = o.getElementById("Melvovex_TalbeTra_Storehouseid");
		if (i) i.value = id;
	}
	window.close();
	return false;
}
</script>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<b>仓库管理</b><br>
	<asp:Label id="Label1" runat="server">仓库名：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" />
	<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="N">正常记录</asp:ListItem><asp:ListItem Value="Y">回收站</asp:ListItem></asp:DropDownList>
	<asp:Button id="Button1" runat="server" Text="查询" />
	<asp:Button id="Button2" runat="server" Text="更多条件↓" />
	<asp:Button id="ImBtAdd" runat="server" Text="添加仓库" />
	<asp:Button id="BtnDelete" runat="server" Text="放进回收站/恢复" />
	<asp:Panel id="Panel1" runat="server" Visible="False">
		<asp:Label id="Label4" runat="server">负责人：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" />
		<asp:Label id="Label5" runat="server">类型：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" />
		<asp:Label id="Label6" runat="server">电话：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" /><br>
		<asp:Label id="Label7" runat="server">传真：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Fax" runat="server" />
		<asp:Label id="Label2" runat="server">地址：</asp:Label><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" />
	</asp:Panel>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="3" BorderWidth="1">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:TemplateColumn HeaderText="选择">
				<ItemTemplate><a href="#" onclick="return pick('<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>', '<%# System.Web.HttpUtility.JavaScriptStringEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name").ToString()) %>')">选择</a></ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="删除">
				<ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' /></ItemTemplate>
			</asp:TemplateColumn>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="StoreHouseEdit.aspx?mode=edit&amp;id={0}" HeaderText="仓库名"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="负责人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Phone" HeaderText="电话"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Fax" HeaderText="传真"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Address" HeaderText="地址"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" />
</form>
</body>
</html>
