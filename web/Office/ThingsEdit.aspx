<%@ Page language="c#" AutoEventWireup="false" Inherits="MelriLor.Office.ThingsEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公物品</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>办公物品</h3>
	<asp:Label id="Label2" runat="server" /><asp:Label id="Label3" runat="server" /><asp:Label id="Label5" runat="server" /><asp:Label id="Label10" runat="server" /><asp:Label id="Label11" runat="server" /><asp:Label id="Label9" runat="server" /><asp:Label id="Label8" runat="server" /><asp:Label id="Label16" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	名称: <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	序列号: <asp:TextBox id="Melvovex_TalbeTra_Ser" runat="server" /><br>
	类型: <asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /><br>
	保管人: <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_DepartMent" runat="server" /><br>
	数量: <asp:TextBox id="Melvovex_TalbeTra_Num" runat="server" /><br>
	单价: <asp:TextBox id="Melvovex_TalbeTra_Price" runat="server" /><br>
	时间: <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	<asp:Panel id="Panel1" runat="server">
		<asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /><br>
	</asp:Panel>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" ForeColor="Red" Visible="False"></asp:DataGrid>
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
	<asp:Button id="BtSubmit" runat="server" Text="保存" />
	<asp:Button id="Btcopy" runat="server" Text="复制记录" />
	<asp:DropDownList id="PrintList" runat="server"><asp:ListItem>网页打印</asp:ListItem><asp:ListItem>Word打印</asp:ListItem></asp:DropDownList>
	<asp:Button id="BtPrint" runat="server" Text="打印" />
	<asp:Button id="Button2" runat="server" Text="返回列表" />
	<asp:Button id="Button1" runat="server" Text="显示/隐藏" />
	<asp:Button id="Button5" runat="server" Text="附件" />
	<asp:Button id="Button3" runat="server" Text="使用登记" />
	<hr>
	<asp:Panel id="Panel2" runat="server" Visible="False">
		<b>使用登记</b><br>
		<asp:Label id="Label1" runat="server" /><asp:Label id="Label4" runat="server" /><asp:Label id="Label6" runat="server" /><asp:Label id="Label7" runat="server" /><asp:Label id="Label12" runat="server" /><asp:Label id="Label13" runat="server" /><asp:Label id="Label14" runat="server" /><asp:Label id="Label15" runat="server" /><asp:Label id="Label17" runat="server" />
		<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" Width="100%">
			<Columns>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="借用人"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_DepartMent" HeaderText="部门"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_StartTime" HeaderText="开始"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_EndTime" HeaderText="结束"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_State" HeaderText="状态"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Rate" HeaderText="损耗"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="备注"></asp:BoundColumn>
				<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
			</Columns>
		</asp:DataGrid>
		借用人: <asp:TextBox id="Melvovex_TalbeTra_EmployeeLog" runat="server" />
		部门: <asp:TextBox id="Melvovex_TalbeTra_DepartMentLog" runat="server" />
		数量: <asp:TextBox id="Melvovex_TalbeTra_NumLog" runat="server" /><br>
		开始: <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" />
		结束: <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" />
		登记时间: <asp:TextBox id="Melvovex_TalbeTra_TimeLog" runat="server" /><br>
		状态: <asp:TextBox id="Melvovex_TalbeTra_State" runat="server" />
		损耗: <asp:TextBox id="Melvovex_TalbeTra_Rate" runat="server" />
		备注: <asp:TextBox id="Melvovex_TalbeTra_InfoLog" runat="server" />
		<asp:Button id="Button4" runat="server" Text="添加登记" />
	</asp:Panel>
	<asp:Panel id="Panel3" runat="server" Visible="False">
		<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
		<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%">
			<Columns>
				<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" Target="_blank" HeaderText="附件"></asp:HyperLinkColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Label id="Label40" runat="server" /><asp:Label id="LabelCF" runat="server" />
	</asp:Panel>
</form>
</body>
</html>
