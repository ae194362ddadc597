<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Human.DepartmentEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="更多信息" /><br>
	<asp:Button id="Button2" runat="server" Text="详细说明" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Panel id="Panel2" runat="server"></asp:Panel><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	<asp:Button id="Edit" runat="server" Text="保存" /><br>
	名称 <asp:TextBox id="Name" runat="server" /><br>
	成立时间 <asp:TextBox id="Btime" runat="server" /><br>
	电话 <asp:TextBox id="Phone" runat="server" /><br>
	传真 <asp:TextBox id="Fax" runat="server" /><br>
	地址 <asp:TextBox id="Address" runat="server" /><br>
	邮编 <asp:TextBox id="Postnum" runat="server" /><br>
	详细内容 <asp:TextBox id="Info" runat="server" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	部门编号 <asp:TextBox id="DepartmentCode" runat="server" /><br>
	员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<asp:Button id="Back" runat="server" Text="返回" /><br>
</form>
</body>
</html>
