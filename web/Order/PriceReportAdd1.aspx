<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.PriceReportAdd1" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label17" runat="server" />
	单号：<asp:Label id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label18" runat="server" />
	客户/供应商：<asp:Label id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label19" runat="server" />
	经办人：<asp:Label id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Label id="Label20" runat="server" />
	部门：<asp:Label id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label21" runat="server" />
	时间：<asp:Label id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label22" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	备注：<asp:Label id="Info" runat="server" /><br>
	<asp:Label id="Label4" runat="server" />
	产品 <asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" /><br>
	<asp:Label id="Label5" runat="server" />
	单位 <asp:TextBox id="Melvovex_TalbeTra_Unit" runat="server" /><br>
	<asp:Label id="Label6" runat="server" />
	规格 <asp:TextBox id="Melvovex_TalbeTra_Spec" runat="server" /><br>
	<asp:Label id="Label7" runat="server" />
	单价 <asp:TextBox id="Melvovex_TalbeTra_MarketPrice" runat="server" /><br>
	<asp:Label id="Label8" runat="server" />
	<asp:Label id="Label10" runat="server" />
	备注 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	<asp:Button id="Button1" runat="server" Text="打印" /><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="false" AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_TalbeTra_Id") %>' /></ItemTemplate></asp:TemplateColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Unit" HeaderText="单位"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_MarketPrice" HeaderText="市场价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_AgentPrice" HeaderText="代理价"></asp:BoundColumn>
	<asp:HyperLinkColumn HeaderText="选择" Text="选择" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="PriceReportAdd1.aspx?mid={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Melvovex_TalbeTra_Code" runat="server" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Btmodify" runat="server" Text="确认" /><br>
	<asp:Label id="Label9" runat="server" />
	<asp:Button id="BtAdd" runat="server" Text="添加" /><br>
	产品编号 <asp:TextBox id="Melvovex_TalbeTra_Productid" runat="server" /><br>
	单价 <asp:TextBox id="Melvovex_TalbeTra_Price" runat="server" /><br>
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="留言"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="留言人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:HyperLinkColumn HeaderText="文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
	<asp:Button id="BtNote" runat="server" Text="发表留言" /><br>
	留言 <asp:TextBox id="Textbox2" runat="server" /><br>
	<asp:Label id="Label35" runat="server" />
	<asp:Label id="Label13" runat="server" />
	<asp:Label id="Label11" runat="server" />
	价格一 <asp:TextBox id="price1" runat="server" /><br>
	<asp:Label id="Label12" runat="server" />
	起订量一 <asp:TextBox id="base1" runat="server" /><br>
	<asp:Label id="Label25" runat="server" />
	价格二 <asp:TextBox id="price2" runat="server" /><br>
	<asp:Label id="Label26" runat="server" />
	起订量二 <asp:TextBox id="base2" runat="server" /><br>
	<asp:Label id="Label27" runat="server" />
	价格三 <asp:TextBox id="price3" runat="server" /><br>
	<asp:Label id="Label28" runat="server" />
	交货期 <asp:TextBox id="Huoqi" runat="server" /><br>
	起订量三 <asp:TextBox id="base3" runat="server" /><br>
	代理价 <asp:TextBox id="Melvovex_TalbeTra_AgentPrice" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Width="100%" >
</asp:DataGrid><br>
	产品编号 <asp:TextBox id="Melvovex_TalbeTra_PId" runat="server" /><br>
	<asp:Button id="BtCancel" runat="server" Text="撤销单据" /><br>
	<asp:Button id="BtnDelete" runat="server" Text="删除所选" /><br>
	打印格式 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">Word简单格式</asp:ListItem><asp:ListItem Value="1">Word标准格式</asp:ListItem><asp:ListItem Value="2">网页简单格式</asp:ListItem><asp:ListItem Value="3">网页标准格式</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button3" runat="server" Text="返回" /><br>
	品牌 <asp:TextBox id="band" runat="server" /><br>
	规格 <asp:TextBox id="Melvovex_TalbeTra_Spec1" runat="server" /><br>
	<asp:Label id="Label14" runat="server" />
	<asp:Label id="Label15" runat="server" />
	尺寸 <asp:TextBox id="psize" runat="server" /><br>
	包装 <asp:TextBox id="packing" runat="server" /><br>
	<asp:Label id="Label16" runat="server" />
</form>
</body>
</html>
