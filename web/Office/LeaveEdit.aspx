<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.LeaveEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>请假申请</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>请假申请</h3>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label7" runat="server" />
	<asp:Label id="Label8" runat="server" />
	<asp:Label id="Label9" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	事由: <asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" /><br>
	类型: <asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /><br>
	申请人: <asp:TextBox id="Melvovex_TalbeTra_Author" runat="server" /><br>
	申请时间: <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	开始时间: <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" /> <asp:ImageButton id="Imagebutton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	结束时间: <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" /> <asp:ImageButton id="ImageButton3" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsChecked" runat="server" Text="已审批" /><br>
	审批人: <asp:TextBox id="Melvovex_TalbeTra_OKMan" runat="server" /><br>
	审批时间: <asp:TextBox id="Melvovex_TalbeTra_OKTime" runat="server" /> <asp:ImageButton id="ImageButton4" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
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
	<asp:Button id="Btcheck" runat="server" Text="审批" /> 
	<asp:DropDownList id="PrintList" runat="server"><asp:ListItem>网页打印</asp:ListItem><asp:ListItem>Word打印</asp:ListItem></asp:DropDownList> 
	<asp:Button id="BtPrint" runat="server" Text="打印" /> 
	<asp:Button id="Button2" runat="server" Text="返回列表" /> 
	<asp:Button id="Button1" runat="server" Text="显示/隐藏" /> 
	<asp:Button id="Button5" runat="server" Text="备注与附件" /> 
	<br><asp:Panel id="Panel3" runat="server" Visible="False">
		<asp:Button id="Button6" runat="server" Text="发表备忘" /><br>
		备忘: <asp:TextBox id="TextBox1" runat="server" /><br>
		<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="留言"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid><br>
		<asp:Label id="Label38" runat="server" /><br>
		<asp:Label id="Label4" runat="server" /><br>
		<asp:Label id="LabelCF" runat="server" /><br>
	</asp:Panel>
</form>
</body>
</html>
