<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="VelsaTor.Human.PlanView" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title>
<script language="javascript">var winprint=window.print; function print(){ winprint.call(window); return false; }</script></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	编号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	名称 <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	内容 <asp:TextBox id="Melvovex_TalbeTra_Value" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	下达人 <asp:TextBox id="Melvovex_TalbeTra_From" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	时间 <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	优先级 <asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	开始时间 <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label13" runat="server" /><br>
	结束时间 <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" /><br>
	<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	相关客户 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label12" runat="server" /><br>
	联系人 <asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	完成百分比 <asp:TextBox id="Melvovex_TalbeTra_Percent" runat="server" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	填写时间 <asp:TextBox id="Melvovex_TalbeTra_WriteTime" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	问题 <asp:TextBox id="Melvovex_TalbeTra_Problem" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="Button5" /><br>
	<asp:Label id="Labelinfo" runat="server" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="btPrint" runat="server" Text="打印" /><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:Label id="Msg" runat="server" /><br>
</form>
</body>
</html>
