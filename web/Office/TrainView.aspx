<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.TrainView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>培训讲座</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>培训讲座</h3>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label10" runat="server" />
	<asp:Label id="Label7" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	讲座名称: <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	主讲人: <asp:TextBox id="Melvovex_TalbeTra_ChairMan" runat="server" /><br>
	参加人员: <asp:TextBox id="Melvovex_TalbeTra_JionMan" runat="server" /><br>
	地点: <asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" /><br>
	开始时间: <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	结束时间: <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" /> <asp:ImageButton id="ImageButton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	费用: <asp:TextBox id="Melvovex_TalbeTra_Pay" runat="server" /><br>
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
