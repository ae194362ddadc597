<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.KnowledgeView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>知识库</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<h3>知识库</h3>
	<asp:Label id="Label1" runat="server" />
	<asp:Label id="Label2" runat="server" />
	<asp:Label id="Label3" runat="server" />
	<asp:Label id="Label6" runat="server" />
	编号: <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	名称: <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	类别: <asp:TextBox id="Melvovex_TalbeTra_Class" runat="server" /><br>
	优先级: <asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" /><br>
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
		<asp:Label id="LabelCF" runat="server" /><br>
	</asp:Panel>
</form>
</body>
</html>
