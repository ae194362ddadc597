<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Order.SaleOrderAdd11" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label17" runat="server" />
	单号：<asp:Label id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label11" runat="server" />
	原单号：<asp:Label id="Melvovex_TalbeTra_Oldid" runat="server" /><br>
	<asp:Label id="Label19" runat="server" />
	经办人：<asp:Label id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Label id="Label18" runat="server" />
	客户/供应商：<asp:Label id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label20" runat="server" />
	部门：<asp:Label id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label21" runat="server" />
	时间：<asp:Label id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label12" runat="server" />
	库管员：<asp:Label id="Melvovex_TalbeTra_SEmployee" runat="server" /><br>
	<asp:Label id="Label15" runat="server" />
	库管部门：<asp:Label id="Melvovex_TalbeTra_SDepartment" runat="server" /><br>
	<asp:Label id="Label23" runat="server" />
	仓库：<asp:Label id="Melvovex_TalbeTra_Storehouse" runat="server" /><br>
	<asp:Label id="Label25" runat="server" />
	出入库时间：<asp:Label id="Melvovex_TalbeTra_STime" runat="server" /><br>
	<asp:Label id="Label24" runat="server" />
	收付款人：<asp:Label id="Melvovex_TalbeTra_OEmployee" runat="server" /><br>
	<asp:Label id="Label27" runat="server" />
	收付款部门：<asp:Label id="Melvovex_TalbeTra_ODepartment" runat="server" /><br>
	<asp:Label id="Label29" runat="server" />
	收付款方式：<asp:Label id="Melvovex_TalbeTra_Type" runat="server" /><br>
	<asp:Label id="Label31" runat="server" />
	票据号：<asp:Label id="Melvovex_TalbeTra_Number" runat="server" /><br>
	<asp:Label id="Label26" runat="server" />
	收付款时间：<asp:Label id="Melvovex_TalbeTra_OTime" runat="server" /><br>
	<asp:Label id="Label30" runat="server" />
	收付款说明：<asp:Label id="OInfo" runat="server" /><br>
	<asp:Label id="Label14" runat="server" />
	备注：<asp:Label id="Info" runat="server" /><br>
	<asp:Label id="Label16" runat="server" />
	出入库说明：<asp:Label id="SInfo" runat="server" /><br>
	<asp:Button id="Button2" runat="server" Text="全部付清" /><br>
	<asp:Label id="Label3" runat="server" />
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%" ShowFooter="True" >
<Columns>
	<asp:HyperLinkColumn HeaderText="选择" Text="选择" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="BuyOrderAdd1.aspx?mid={0}"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Unit" HeaderText="单位"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_PayAmount" HeaderText="已付"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_UnAmount" HeaderText="未付"></asp:BoundColumn>
	<asp:BoundColumn DataField="IsPay" HeaderText="已付款"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:Label id="Label9" runat="server" />
	产品编号 <asp:TextBox id="Melvovex_TalbeTra_Productid" runat="server" /><br>
	<asp:Label id="Label4" runat="server" />
	产品 <asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" /><br>
	<asp:Label id="Label5" runat="server" />
	单位 <asp:TextBox id="Melvovex_TalbeTra_Unit" runat="server" /><br>
	<asp:Label id="Label6" runat="server" />
	规格 <asp:TextBox id="Melvovex_TalbeTra_Spec" runat="server" /><br>
	<asp:Label id="Label7" runat="server" />
	数量 <asp:TextBox id="Melvovex_TalbeTra_Num" runat="server" /><br>
	<asp:Label id="Label8" runat="server" />
	单价 <asp:TextBox id="Melvovex_TalbeTra_Price" runat="server" /><br>
	<asp:Label id="Label10" runat="server" />
	金额 <asp:TextBox id="Melvovex_TalbeTra_Amount" runat="server" /><br>
	<asp:Label id="Label13" runat="server" />
	单价 <asp:TextBox id="Melvovex_TalbeTra_MarketPrice" runat="server" /><br>
	代理价 <asp:TextBox id="Melvovex_TalbeTra_AgentPrice" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Btmodify" runat="server" Text="确认付款" /><br>
	<asp:Button id="BtAdd" runat="server" Text="BtAdd" Visible="False" /><br>
	<asp:Button id="Button3" runat="server" Text="返回" /><br>
	<asp:DropDownList id="DropDownList2" runat="server"></asp:DropDownList><br>
	<asp:Button id="Button1" runat="server" Text="打印" /><br>
	本次金额 <asp:TextBox id="Melvovex_TalbeTra_ThisAmount" runat="server" /><br>
	<asp:Label id="Label28" runat="server" />
	<asp:Label id="Label34" runat="server" />
	<asp:Label id="Label22" runat="server" />
	已付/已收 <asp:TextBox id="Melvovex_TalbeTra_PayAmount" runat="server" /><br>
	<asp:Label id="Label32" runat="server" />
	未付/未收 <asp:TextBox id="Melvovex_TalbeTra_UnAmount" runat="server" /><br>
	备注 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	收付款说明 <asp:TextBox id="Melvovex_TalbeTra_OInfo" runat="server" /><br>
	<asp:Label id="Label33" runat="server" />
	出入库说明 <asp:TextBox id="Melvovex_TalbeTra_SInfo" runat="server" /><br>
	<asp:Button id="Button4" runat="server" Text="退款并撤销" /><br>
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="留言"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="留言人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Button id="BtNote" runat="server" Text="发表留言" /><br>
	<asp:TextBox id="TextBox1" runat="server" /><br>
	<asp:Label id="Label35" runat="server" />
	留言 <asp:TextBox id="Textbox2" runat="server" /><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
	<asp:Button id="BtCancel" runat="server" Text="撤销单据" /><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:HyperLinkColumn HeaderText="文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid><br>
	<asp:Label id="Label40" runat="server" />
	打印格式 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">Word简单格式</asp:ListItem><asp:ListItem Value="1">Word标准格式</asp:ListItem><asp:ListItem Value="2">网页简单格式</asp:ListItem><asp:ListItem Value="3">网页标准格式</asp:ListItem></asp:DropDownList><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" Width="100%" >
</asp:DataGrid><br>
	<asp:DataGrid id="DataGridPay" runat="server" AutoGenerateColumns="False" Width="100%" >
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Product" HeaderText="产品"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Spec" HeaderText="规格"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Amount" HeaderText="金额"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Class" HeaderText="类别"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="经办人"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
</form>
</body>
</html>
