<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.BargainEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>合同</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>合同</h3>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label7" runat="server" />
	<asp:Label id="Label8" runat="server" />
	<asp:Label id="Label9" runat="server" />
	<asp:Label id="Label11" runat="server" />
	<asp:Label id="Label10" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	合同项目: <asp:TextBox id="Melvovex_TalbeTra_Project" runat="server" /><br>
	签订地点: <asp:TextBox id="Melvovex_TalbeTra_subscribe" runat="server" /><br>
	甲方: <asp:DropDownList id="Melvovex_TalbeTra_A" runat="server"></asp:DropDownList><br>
	甲方代理人: <asp:TextBox id="Melvovex_TalbeTra_Aagent" runat="server" /><br>
	甲方签订日期: <asp:TextBox id="Melvovex_TalbeTra_ASignDate" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	乙方: <asp:DropDownList id="Melvovex_TalbeTra_B" runat="server"></asp:DropDownList><br>
	乙方代理人: <asp:TextBox id="Melvovex_TalbeTra_Bagent" runat="server" /><br>
	乙方签订日期: <asp:TextBox id="Melvovex_TalbeTra_BSginDate" runat="server" /> <asp:ImageButton id="ImageButton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	相关客户编号: <asp:TextBox id="add_x" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server">
		<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
		<asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /><br>
	</asp:Panel>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<hr>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" ForeColor="Red" Visible="False"></asp:DataGrid><br>
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
	<asp:Button id="BtSubmit" runat="server" Text="保存" /> 
	<asp:Button id="Btcopy" runat="server" Text="复制记录" /> 
	<asp:DropDownList id="PrintList" runat="server"><asp:ListItem>网页打印</asp:ListItem><asp:ListItem>Word打印</asp:ListItem></asp:DropDownList> 
	<asp:Button id="BtPrint" runat="server" Text="打印" /> 
	<asp:Button id="Button2" runat="server" Text="返回列表" /> 
	<asp:Button id="Button1" runat="server" Text="显示/隐藏" /> 
	<asp:Button id="Button5" runat="server" Text="备注与附件" /> 
	<br><asp:Panel id="Panel3" runat="server" Visible="False">
		<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
		<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%">
		<Columns>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" Target="_blank" HeaderText="附件"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid><br>
		<asp:Label id="Label4" runat="server" /><br>
		<asp:Label id="LabelCF" runat="server" /><br>
	</asp:Panel>
</form>
</body>
</html>
