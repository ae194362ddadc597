<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="VelsaTor.Human.JobEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button1" runat="server" Text="更多信息" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="详细内容" /><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="BtSubmit" runat="server" Text="提交" /><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Button id="Button2" runat="server" Text="返回列表" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
	<asp:Label id="Msg" runat="server" /><br>
	编号 <asp:TextBox id="Id" runat="server" /><br>
	姓名 <asp:TextBox id="name" runat="server" /><br>
	应聘职位 <asp:TextBox id="jobtype" runat="server" /><br>
	性别 <asp:TextBox id="sex" runat="server" /><br>
	年龄 <asp:TextBox id="age" runat="server" /><br>
	户口 <asp:TextBox id="hukou" runat="server" /><br>
	地址 <asp:TextBox id="address" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	电话 <asp:TextBox id="phone" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	手机 <asp:TextBox id="mobile" runat="server" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	Email <asp:TextBox id="email" runat="server" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	主页 <asp:TextBox id="homepage" runat="server" /><br>
	简历编号 <asp:TextBox id="code" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
</form>
</body>
</html>
