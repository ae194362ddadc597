<%@ Page language="c#" AutoEventWireup="false" Inherits="FenneLio.HR.PerformEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="Button1" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label17" runat="server" /><br>
	<asp:Label id="Label18" runat="server" /><br>
	<asp:CheckBox id="Locked" runat="server" Text="锁定" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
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
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	编号 <asp:TextBox id="StarHR_id" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:TextBox id="Textbox5" runat="server" /><br>
	年 <asp:TextBox id="StarHR_year" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	月 <asp:TextBox id="StarHR_month" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	周 <asp:TextBox id="StarHR_week" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label16" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	填写人 <asp:TextBox id="StarHR_writeman" runat="server" /><br>
	主要工作 <asp:TextBox id="StarHR_main" runat="server" /><br>
	附加项1 <asp:TextBox id="StarHR_ex1" runat="server" /><br>
	时间 <asp:TextBox id="StarHR_time" runat="server" /><br>
	评定等级 <asp:DropDownList id="StarHR_rate" runat="server"></asp:DropDownList><br>
	主要工作等级 <asp:DropDownList id="StarHR_mainrate" runat="server"></asp:DropDownList><br>
	附加项1等级 <asp:DropDownList id="StarHR_ex1rate" runat="server"></asp:DropDownList><br>
	<asp:Label id="Label14" runat="server" /><br>
	<asp:Label id="Label15" runat="server" /><br>
	附加项2 <asp:TextBox id="StarHR_ex2" runat="server" /><br>
	附加项2等级 <asp:DropDownList id="StarHR_ex2rate" runat="server"></asp:DropDownList><br>
	附加项3 <asp:TextBox id="StarHR_ex3" runat="server" /><br>
	附加项3等级 <asp:DropDownList id="StarHR_ex3rate" runat="server"></asp:DropDownList><br>
	附加项4 <asp:TextBox id="StarHR_ex4" runat="server" /><br>
	附加项4等级 <asp:DropDownList id="StarHR_ex4rate" runat="server"></asp:DropDownList><br>
	优点 <asp:TextBox id="StarHR_good" runat="server" /><br>
	不足 <asp:TextBox id="StarHR_bad" runat="server" /><br>
	开始时间 <asp:TextBox id="StarHR_fromtime" runat="server" /><br>
	结束时间 <asp:TextBox id="StarHR_totime" runat="server" /><br>
	<asp:Button id="Button3" runat="server" Text="绩效项目设置" /><br>
	<asp:Label id="StarHR_exl1" runat="server" /><br>
	<asp:Label id="StarHR_exl2" runat="server" /><br>
	<asp:Label id="StarHR_exl3" runat="server" /><br>
	<asp:Label id="StarHR_exl4" runat="server" /><br>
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
