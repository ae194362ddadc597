<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="VelsaTor.Human.EmBargainEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	编号 <asp:TextBox id="Wsdn_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	合同名称 <asp:TextBox id="Wsdn_TalbeTra_Project" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	合同内容 <asp:TextBox id="Wsdn_TalbeTra_subscribe" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	甲方 <asp:TextBox id="Wsdn_TalbeTra_A" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	乙方 <asp:TextBox id="Wsdn_TalbeTra_B" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	甲方代表 <asp:TextBox id="Wsdn_TalbeTra_Aagent" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	乙方代表 <asp:TextBox id="Wsdn_TalbeTra_Bagent" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	甲方签约日期 <asp:TextBox id="Wsdn_TalbeTra_ASignDate" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	乙方签约日期 <asp:TextBox id="Wsdn_TalbeTra_BSginDate" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	部门 <asp:TextBox id="Wsdn_TalbeTra_Department" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="Button5" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:HyperLinkColumn HeaderText="相关文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Label id="Label10" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<FTB:FreeTextBox id="Wsdn_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:CheckBox id="Wsdn_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	到期日期 <asp:TextBox id="add_x" runat="server" /><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
</form>
</body>
</html>
