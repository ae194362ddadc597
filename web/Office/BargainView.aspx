<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.BargainView" ValidateRequest="false" %>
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
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	合同项目: <asp:TextBox id="Melvovex_TalbeTra_Project" runat="server" /><br>
	签订地点: <asp:TextBox id="Melvovex_TalbeTra_subscribe" runat="server" /><br>
	甲方: <asp:TextBox id="Melvovex_TalbeTra_A" runat="server" /><br>
	甲方代理人: <asp:TextBox id="Melvovex_TalbeTra_Aagent" runat="server" /><br>
	甲方签订日期: <asp:TextBox id="Melvovex_TalbeTra_ASignDate" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	乙方: <asp:TextBox id="Melvovex_TalbeTra_B" runat="server" /><br>
	乙方代理人: <asp:TextBox id="Melvovex_TalbeTra_Bagent" runat="server" /><br>
	乙方签订日期: <asp:TextBox id="Melvovex_TalbeTra_BSginDate" runat="server" /> <asp:ImageButton id="ImageButton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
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
