<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.OutSideView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>外出登记</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>外出登记</h3>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label7" runat="server" />
	<asp:Label id="Label8" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	事由: <asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" /><br>
	申请人: <asp:TextBox id="Melvovex_TalbeTra_Author" runat="server" /><br>
	申请时间: <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	开始时间: <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" /> <asp:ImageButton id="Imagebutton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	结束时间: <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" /> <asp:ImageButton id="ImageButton3" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	审批人: <asp:TextBox id="Melvovex_TalbeTra_OKMan" runat="server" /><br>
	审批时间: <asp:TextBox id="Melvovex_TalbeTra_OKTime" runat="server" /> <asp:ImageButton id="ImageButton4" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:Button id="btPrint" runat="server" Text="打印" /><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<hr>
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
	<asp:Button id="Button1" runat="server" Text="显示/隐藏" /> 
	<asp:Button id="Button5" runat="server" Text="备注与附件" /> 
	<br><asp:Panel id="Panel3" runat="server" Visible="False">
		<asp:Label id="Label4" runat="server" /><br>
		<asp:Label id="LabelCF" runat="server" /><br>
	</asp:Panel>
</form>
</body>
</html>
