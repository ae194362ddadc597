<%@ Page language="c#" AutoEventWireup="false" Inherits="RalvoLix.Storehouse.StoreHouseEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>仓库</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<b>仓库资料</b> <asp:Button id="Button1" runat="server" Text="仓库资料" Visible="False" /><br>
	<asp:DataGrid id="DGValidate" runat="server" Visible="False" ForeColor="Red"></asp:DataGrid>
	<asp:Panel id="Panel1" runat="server">
	<table border="0" cellpadding="3">
		<tr><td>编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" /></td></tr>
		<tr><td><asp:Label id="Label1" runat="server">仓库名</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label2" runat="server">仓库类型</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label3" runat="server">主要负责人</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label5" runat="server">电话</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label4" runat="server">传真</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Fax" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label7" runat="server">地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="50" /></td></tr>
		<tr><td></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放进回收站" /></td></tr>
	</table>
	</asp:Panel>
	<asp:Button id="BtSubmit" runat="server" Text="保存" />
	<asp:Button id="Btcopy" runat="server" Text="复制" />
	<asp:Button id="Button2" runat="server" Text="返回" />
	<asp:DropDownList id="PrintList" runat="server"><asp:ListItem>网页打印</asp:ListItem><asp:ListItem>Word打印</asp:ListItem></asp:DropDownList>
	<asp:Button id="BtPrint" runat="server" Text="打印" />
	<asp:Label id="Msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
