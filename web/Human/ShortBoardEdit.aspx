<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="VelsaTor.Human.ShortBoardEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="更多信息" /><br>
	编号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	标题 <asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	作者 <asp:TextBox id="Melvovex_TalbeTra_Author" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	时间 <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	优先级 <asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	等级 <asp:TextBox id="Melvovex_TalbeTra_Rate" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	部门 <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsCompany" runat="server" Text="公司级" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="详细内容" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
</form>
</body>
</html>
