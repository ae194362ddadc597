<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Infopath.pathedit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>信息路径记录</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td colspan="2"><b>信息路径记录</b> <asp:Label id="pid" runat="server" Visible="False" /> <asp:TextBox id="Id" runat="server" Visible="False" />
		<asp:Button id="Button1" runat="server" Text="显示/隐藏内容" /> <asp:Button id="Button5" runat="server" Text="显示/隐藏评论和附件" /></td></tr>
</table>
<asp:Panel id="Panel1" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><asp:Label id="l1" runat="server" /></td><td><asp:TextBox id="t1" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l2" runat="server" /></td><td><asp:TextBox id="t2" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l3" runat="server" /></td><td><asp:TextBox id="t3" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l4" runat="server" /></td><td><asp:TextBox id="t4" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l5" runat="server" /></td><td><asp:TextBox id="t5" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l6" runat="server" /></td><td><asp:TextBox id="t6" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l7" runat="server" /></td><td><asp:TextBox id="t7" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l8" runat="server" /></td><td><asp:TextBox id="t8" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l9" runat="server" /></td><td><asp:TextBox id="t9" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l10" runat="server" /></td><td><asp:TextBox id="t10" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l11" runat="server" /></td><td><asp:TextBox id="t11" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="l12" runat="server" /></td><td><asp:TextBox id="t12" runat="server" Width="400px" /></td></tr>
	<tr><td><asp:Label id="Label6" runat="server" Text="备注" /></td><td><FTB:FreeTextBox id="Wsdn_TalbeTra_Info" runat="server" Width="500px" Height="200px" /></td></tr>
	<tr><td><asp:Label id="Label1" runat="server" Text="填写人" /></td><td><asp:TextBox id="Wsdn_TalbeTra_Name" runat="server" ReadOnly="True" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="填写时间" /></td><td><asp:TextBox id="Wsdn_TalbeTra_Time" runat="server" ReadOnly="True" /></td></tr>
</table>
</asp:Panel>
<table width="100%" cellpadding="4">
	<tr><td><asp:Button id="BtSubmit" runat="server" Text="提交" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" />
		<asp:Button id="BtFile" runat="server" Text="上传附件" /> <asp:Button id="Button2" runat="server" Text="返回" />
		<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="word">Word文档</asp:ListItem><asp:ListItem Value="html">网页</asp:ListItem></asp:DropDownList>
		<asp:Button id="BtPrint" runat="server" Text="打印" />
		<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../Documents/" Text="打印模板" Target="_blank" />
		<asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:DataGrid id="DGValidate" runat="server" Visible="False"></asp:DataGrid>
<asp:Panel id="Panel3" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><asp:Label id="Label38" runat="server" Text="评论：" /><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="3" Width="400px" /> <asp:Button id="BtNote" runat="server" Text="发表评论" /></td></tr>
	<tr><td>
		<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%">
			<Columns>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="评论" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
			</Columns>
		</asp:DataGrid>
	</td></tr>
	<tr><td>
		<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%">
			<Columns>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" Visible="False" />
				<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" HeaderText="附件" Target="_blank" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间" />
				<asp:ButtonColumn CommandName="Delete" Text="删除" />
			</Columns>
		</asp:DataGrid>
	</td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
