<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Emplist" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title>
<script language="javascript">var winprint=window.print; function print(){ winprint.call(window); return false; }</script></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="msg" runat="server" /><br>
	<asp:Button id="Btsearch" runat="server" Text="搜索" /><br>
	<asp:ImageButton id="btPrint" runat="server" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="thisid" runat="server" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:HyperLinkColumn HeaderText="选择" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_Name" DataNavigateUrlFormatString="javascript:if(window.opener){{window.opener.document.forms[0].elements['Melvovex_TalbeTra_Employee'].value='{0}';}}window.close();"></asp:HyperLinkColumn>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" style="display:none" CssClass='<%# DataBinder.Eval(Container.DataItem,"Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem,"DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
		<asp:ButtonColumn Text="修改" HeaderText="修改" CommandName="Select"></asp:ButtonColumn>
		<asp:HyperLinkColumn HeaderText="客户范围" Text="客户范围" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="detclright.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Sex" HeaderText="性别"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Postion" HeaderText="职位"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Birthday" HeaderText="生日"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Fphone" HeaderText="家庭电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Cphone" HeaderText="办公电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Mobile" HeaderText="手机"></asp:BoundColumn>
		<asp:BoundColumn DataField="RightCode" HeaderText="权限"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Label id="Lgrid" runat="server" /><br>
	<asp:ImageButton id="BtnDelete" runat="server" ImageUrl="../images/blank.gif" AlternateText="删除" ToolTip="删除" BorderWidth="1px" Width="60px" Height="20px" /><br>
	关键字 <asp:TextBox id="Txtsearch" runat="server" /><br>
	<asp:ImageButton id="Btoutput" runat="server" ImageUrl="../images/blank.gif" AlternateText="导出Word" ToolTip="导出Word" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:ImageButton id="Btfresh" runat="server" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Button id="Btpage" runat="server" Text="转到" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	页码 <asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label53" runat="server" /><br>
	生日 <asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0">当天</asp:ListItem><asp:ListItem Value="1">明天</asp:ListItem><asp:ListItem Value="2">本周</asp:ListItem><asp:ListItem Value="3">本月</asp:ListItem></asp:RadioButtonList><br>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Birthday" HeaderText="生日"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Label id="Labelbirth" runat="server" /><br>
	员工 <asp:RadioButtonList id="RadioButtonList2" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0">在职员工</asp:ListItem><asp:ListItem Value="1">回收站</asp:ListItem></asp:RadioButtonList><br>
	<asp:ImageButton id="ImBtAdd" runat="server" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1px" Width="60px" Height="20px" /><br>
</form>
</body>
</html>
