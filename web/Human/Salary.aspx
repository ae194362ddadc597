<%@ Page language="c#" AutoEventWireup="false" Inherits="FenneLio.HR.Salary" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	年 <asp:TextBox id="StarHR_year" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	月 <asp:TextBox id="StarHR_month" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	显示 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">正常记录</asp:ListItem><asp:ListItem Value="1">回收站</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button1" runat="server" Text="查询" /><br>
	<asp:Button id="Button5" runat="server" Text="更多条件↓" /><br>
	<asp:Button id="Button2" runat="server" Text="新增工资" /><br>
	<asp:Button id="Button3" runat="server" Text="工资项目设置" /><br>
	<asp:Button id="BtnDelete" runat="server" Text="删除" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	周 <asp:TextBox id="StarHR_week" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" style="display:none" CssClass='<%# DataBinder.Eval(Container.DataItem,"StarHR_id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:HyperLinkColumn HeaderText="员工" DataTextField="Melvovex_TalbeTra_Employee" DataNavigateUrlField="StarHR_id" DataNavigateUrlFormatString="SalaryEdit.aspx?mode=edit&id={0}"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="StarHR_year" HeaderText="年"></asp:BoundColumn>
		<asp:BoundColumn DataField="StarHR_month" HeaderText="月"></asp:BoundColumn>
		<asp:BoundColumn DataField="StarHR_base" HeaderText="基本工资"></asp:BoundColumn>
		<asp:BoundColumn DataField="StarHR_real" HeaderText="实发工资"></asp:BoundColumn>
		<asp:BoundColumn DataField="StarHR_time" HeaderText="日期"></asp:BoundColumn>
		<asp:HyperLinkColumn HeaderText="修改" Text="修改" DataNavigateUrlField="StarHR_id" DataNavigateUrlFormatString="SalaryEdit.aspx?mode=edit&id={0}"></asp:HyperLinkColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	基本工资 <asp:TextBox id="StarHR_base" runat="server" /><br>
	实发工资 <asp:TextBox id="StarHR_real" runat="server" /><br>
	时间 <asp:TextBox id="StarHR_time" runat="server" /><br>
	<asp:Button id="Btpage" runat="server" Text="转到" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	页码 <asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><br>
	<asp:Label id="Label10" runat="server" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
</form>
</body>
</html>
