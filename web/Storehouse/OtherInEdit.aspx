<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.OtherInEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>其它入库</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" Font-Bold="True">其它入库</asp:Label><br>
	<asp:DataGrid id="DGValidate" runat="server" Visible="False" ForeColor="Red"></asp:DataGrid>
	<table border="0" cellpadding="3">
		<tr><td><asp:Label id="Label2" runat="server">货仓</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Storehouse" runat="server" /> <input type="button" value="选择仓库" onclick="window.open('Storehouse.aspx?type=sel&f=Melvovex_TalbeTra_Storehouse','_blank','width=700,height=400,scrollbars=1,resizable=1')"> 编号<asp:TextBox id="Melvovex_TalbeTra_Storehouseid" runat="server" Width="50" /></td></tr>
		<tr><td><asp:Label id="Label3" runat="server">产品名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" /> <input type="button" value="选择产品" onclick="window.open('Product.aspx?type=sel','_blank','width=800,height=500,scrollbars=1,resizable=1')"> 编号<asp:TextBox id="Melvovex_TalbeTra_Productid" runat="server" Width="50" /></td></tr>
		<tr><td><asp:Label id="Label4" runat="server">规格</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Spec" runat="server" /> 单位<asp:TextBox id="Melvovex_TalbeTra_Unit" runat="server" Width="50" /></td></tr>
		<tr><td><asp:Label id="Label6" runat="server">价格</asp:Label></td><td>市场价<asp:TextBox id="Melvovex_TalbeTra_MarketPrice" runat="server" Width="70" /> 代理价<asp:TextBox id="Melvovex_TalbeTra_AgentPrice" runat="server" Width="70" /> 单价<asp:TextBox id="Melvovex_TalbeTra_Price" runat="server" Width="70" /></td></tr>
		<tr><td><asp:Label id="Label7" runat="server">数量</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Num" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label8" runat="server">总价</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Amount" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label5" runat="server">入库类别</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Class" runat="server" /></td></tr>
		<tr><td>备注</td><td><asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" TextMode="MultiLine" Columns="50" Rows="4" /></td></tr>
	</table>
	<asp:Button id="Button1" runat="server" Text="添加" /> <asp:Button id="Button2" runat="server" Text="返回" /> <asp:Label id="Msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
