<%@ Page language="c#" AutoEventWireup="false" Inherits="FenneLio.HR.SalaryEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	编号 <asp:TextBox id="StarHR_id" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	年 <asp:TextBox id="StarHR_year" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	月 <asp:TextBox id="StarHR_month" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	周 <asp:TextBox id="StarHR_week" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	开始时间 <asp:TextBox id="StarHR_fromtime" runat="server" /><br>
	<asp:Label id="Label16" runat="server" /><br>
	结束时间 <asp:TextBox id="StarHR_totime" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	填写人 <asp:TextBox id="StarHR_writeman" runat="server" /><br>
	<asp:Label id="Label18" runat="server" /><br>
	时间 <asp:TextBox id="StarHR_time" runat="server" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:CheckBox id="Locked" runat="server" Text="锁定" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Button id="Button3" runat="server" Text="工资项目设置" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<asp:Label id="Label35" runat="server" /><br>
	留言 <asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Width="400px" /><br>
	<asp:Button id="Button6" runat="server" Text="发表留言" /><br>
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="留言人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
	<asp:Label id="Label40" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	<asp:Label id="Label20" runat="server" /><br>
	<asp:Label id="Label21" runat="server" /><br>
	<asp:Label id="StarHR_reducel1" runat="server" /><br>
	<asp:Label id="StarHR_reducel2" runat="server" /><br>
	<asp:Label id="StarHR_reducel3" runat="server" /><br>
	<asp:Label id="StarHR_reducel4" runat="server" /><br>
	<asp:Label id="StarHR_plusl1" runat="server" /><br>
	<asp:Label id="StarHR_plusl2" runat="server" /><br>
	<asp:Label id="StarHR_plusl3" runat="server" /><br>
	<asp:Label id="StarHR_plusl4" runat="server" /><br>
	基本工资 <asp:TextBox id="StarHR_base" runat="server" AutoPostBack="True" /><br>
	奖金 <asp:TextBox id="StarHR_bonus" runat="server" AutoPostBack="True" /><br>
	加项1 <asp:TextBox id="StarHR_plus1" runat="server" AutoPostBack="True" /><br>
	加项2 <asp:TextBox id="StarHR_plus2" runat="server" AutoPostBack="True" /><br>
	加项3 <asp:TextBox id="StarHR_plus3" runat="server" AutoPostBack="True" /><br>
	加项4 <asp:TextBox id="StarHR_plus4" runat="server" AutoPostBack="True" /><br>
	减项1 <asp:TextBox id="StarHR_reduce1" runat="server" AutoPostBack="True" /><br>
	减项2 <asp:TextBox id="StarHR_reduce2" runat="server" AutoPostBack="True" /><br>
	减项3 <asp:TextBox id="StarHR_reduce3" runat="server" AutoPostBack="True" /><br>
	减项4 <asp:TextBox id="StarHR_reduce4" runat="server" AutoPostBack="True" /><br>
	实发工资 <asp:TextBox id="StarHR_real" runat="server" /><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:HyperLinkColumn HeaderText="相关文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
</form>
</body>
</html>
