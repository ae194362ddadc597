<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Plan" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	名称 <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	详细内容 <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" /><br>
	显示 <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">正常记录</asp:ListItem><asp:ListItem Value="1">回收站</asp:ListItem></asp:DropDownList><br>
	<asp:Button id="Button1" runat="server" Text="查询" /><br>
	<asp:Button id="Button2" runat="server" Text="更多条件" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	开始时间 <asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	结束时间 <asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	完成百分比 <asp:TextBox id="Melvovex_TalbeTra_Percent" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	下达人 <asp:TextBox id="Melvovex_TalbeTra_From" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="ImBtAdd" runat="server" Text="新增" /><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:Button id="Btpage" runat="server" Text="转到" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	页码 <asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><br>
	<asp:Label id="Label8" runat="server" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" style="display:none" CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:HyperLinkColumn HeaderText="任务名称" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="PlanEdit.aspx?mode=edit&id={0}"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_From" HeaderText="下达人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_To" HeaderText="执行人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_StartTime" HeaderText="开始时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_EndTime" HeaderText="结束时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Percent" HeaderText="完成百分比"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Prior" HeaderText="优先级"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_IsChecked" HeaderText="已审核"></asp:BoundColumn>
		<asp:HyperLinkColumn HeaderText="查看" Text="查看" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="PlanView.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:HyperLinkColumn HeaderText="修改" Text="修改" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="PlanEdit.aspx?mode=edit&id={0}"></asp:HyperLinkColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Button id="Button3" runat="server" Text="日历" /><br>
	<asp:Button id="BtnDelete" runat="server" Text="删除" /><br>
</form>
</body>
</html>
