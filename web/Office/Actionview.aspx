<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.ActionView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>行动记录</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>行动记录</h3>
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	<asp:Label id="Label7" runat="server" />
	<asp:Label id="Label10" runat="server" />
	<asp:Label id="Label5" runat="server" />
	<asp:Label id="Label8" runat="server" />
	<asp:Label id="Label9" runat="server" />
	<asp:Label id="Label13" runat="server" />
	<asp:Label id="Label12" runat="server" />
	<asp:Label id="Label11" runat="server" />
	<asp:Label id="Label14" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	标题: <asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" /><br>
	行动名称: <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	合同项目: <asp:TextBox id="Melvovex_TalbeTra_Project" runat="server" /><br>
	类型: <asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /><br>
	优先级: <asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" /><br>
	时间: <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	部门: <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	客户编号: <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	联系人编号: <asp:TextBox id="Melvovex_TalbeTra_Linkmanid" runat="server" /><br>
	公司名称: <asp:TextBox id="Melvovex_TalbeTra_CoName" runat="server" /><br>
	方式: <asp:TextBox id="Melvovex_TalbeTra_Way" runat="server" /><br>
	进度: <asp:TextBox id="Melvovex_TalbeTra_Rate" runat="server" /><br>
	起始时间: <asp:TextBox id="Melvovex_TalbeTra_FromTime" runat="server" /> <asp:ImageButton id="Imagebutton2" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	截止时间: <asp:TextBox id="Melvovex_TalbeTra_ToTime" runat="server" /> <asp:ImageButton id="Imagebutton3" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="计时" ToolTip="计时" BorderWidth="1" /><br>
	客户: <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	联系人: <asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" /><br>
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
