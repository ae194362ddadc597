<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.Product" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>产品管理</title>
<script language="javascript">
function pick(id, name, spec, unit, market, agent, cost) {
	var o = opener ? opener.document : null;
	if (o) {
		var v = { Melvovex_TalbeTra_Product: name, Melvovex_TalbeTra_Productid: id, Melvovex_TalbeTra_Spec: spec, Melvovex_TalbeTra_Unit: unit,
			Melvovex_TalbeTra_MarketPrice: market, Melvovex_TalbeTra_AgentPrice: agent, Melvovex_TalbeTra_Price: cost };
		for (var k in v) { var t = o.getElementById(k); if (t) t.value = v[k]; }
	}
	window.close();
	return false;
}
</script>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<table width="100%" border="0"><tr>
	<td valign="top" width="150">
		<b>产品类型</b><br>
		<asp:ListBox id="ListBox1" runat="server" AutoPostBack="True" Rows="15" Width="140"></asp:ListBox>
		<asp:Label id="thisid" runat="server" Visible="False">0</asp:Label>
	</td>
	<td valign="top">
		<asp:Label id="Label2" runat="server">查询：</asp:Label><asp:TextBox id="Txtsearch" runat="server" />
		<asp:Button id="Btsearch" runat="server" Text="查询" />
		<asp:ImageButton id="ImBtAdd" runat="server" AlternateText="添加产品" ToolTip="添加产品" />
		<asp:ImageButton id="BtnDelete" runat="server" AlternateText="放进回收站" ToolTip="放进回收站" />
		<asp:ImageButton id="btPrint" runat="server" AlternateText="打印" ToolTip="打印" />
		<asp:ImageButton id="Btoutput" runat="server" AlternateText="导出Word" ToolTip="导出Word" />
		<asp:ImageButton id="Btfresh" runat="server" AlternateText="刷新" ToolTip="刷新" />
		<asp:ImageButton id="btHelp" runat="server" AlternateText="帮助" ToolTip="帮助" />
		<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="3" BorderWidth="1">
			<PagerStyle Mode="NumericPages"></PagerStyle>
			<Columns>
				<asp:TemplateColumn HeaderText="选择">
					<ItemTemplate><a href="#" onclick="return pick('<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>', '<%# System.Web.HttpUtility.JavaScriptStringEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name").ToString()) %>', '<%# System.Web.HttpUtility.JavaScriptStringEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Spec").ToString()) %>', '<%# System.Web.HttpUtility.JavaScriptStringEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Unit").ToString()) %>', '<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_MarketPrice") %>', '<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_AgentPrice") %>', '<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_CostPrice") %>')">选择</a></ItemTemplate>
				</asp:TemplateColumn>
				<asp:ButtonColumn Text="查看" CommandName="Select" HeaderText="查看"></asp:ButtonColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="产品名称"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Sname" HeaderText="简称"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Unit" HeaderText="单位"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Code" HeaderText="条形码"></asp:BoundColumn>
				<asp:BoundColumn DataField="band" HeaderText="品牌"></asp:BoundColumn>
				<asp:BoundColumn DataField="pihao" HeaderText="批号"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_From" HeaderText="产地"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_MarketPrice" HeaderText="市场价"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_CostPrice" HeaderText="成本价"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="删除">
					<ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' /></ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="Lgrid" runat="server" />
		<asp:Label id="Label3" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server" /><asp:Label id="Label1" runat="server">页</asp:Label>
		<asp:Button id="Btpage" runat="server" Text="转到" />
	</td></tr></table>
</form>
</body>
</html>
