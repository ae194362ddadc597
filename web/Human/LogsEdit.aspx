<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="CydaNex.Employee.LogsEdit" %>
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
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	部门 <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="详细内容" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	名称 <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	时间 <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" /><br>
	合作单位 <asp:TextBox id="Melvovex_TalbeTra_CoName" runat="server" /><br>
	结果 <asp:TextBox id="Melvovex_TalbeTra_Result" runat="server" /><br>
	方式 <asp:TextBox id="Melvovex_TalbeTra_Way" runat="server" /><br>
	下达人 <asp:TextBox id="Melvovex_TalbeTra_From" runat="server" /><br>
	开始时间 <asp:TextBox id="Melvovex_TalbeTra_FromTime" runat="server" /><br>
	执行人 <asp:TextBox id="Melvovex_TalbeTra_To" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	结束时间 <asp:TextBox id="Melvovex_TalbeTra_ToTime" runat="server" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	相关客户 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
	<asp:Label id="Label12" runat="server" /><br>
	联系人 <asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" /><br>
	<asp:Label id="Label13" runat="server" /><br>
	金额 <asp:TextBox id="Melvovex_TalbeTra_Money" runat="server" /><br>
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="留言人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Button id="Button6" runat="server" Text="发表留言" /><br>
	<asp:Button id="Button3" runat="server" Text="日历" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label38" runat="server" /><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:HyperLinkColumn HeaderText="相关文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	联系人编号 <asp:TextBox id="Melvovex_TalbeTra_Linkmanid" runat="server" /><br>
	留言 <asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Width="400px" /><br>
	客户编号 <asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
	<asp:Label id="Label14" runat="server" /><br>
</form>
</body>
</html>
