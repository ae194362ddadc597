<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.ProjectEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>项目</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>项目</h3>
<div><asp:Button id="Button1" runat="server" Text="显示/隐藏" /> <asp:Button id="Button2" runat="server" Text="显示/隐藏" /> <asp:Button id="Back" runat="server" Text="返回列表" /> <asp:Button id="Button3" runat="server" Text="打印" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /> <asp:Button id="BtEdit" runat="server" Text="保存" /> <asp:Button id="Button6" runat="server" Text="发表备忘" /> <asp:Button id="BtFile" runat="server" Text="上传附件" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">项目编号</td><td><asp:TextBox id="ProjectId" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">项目名称</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Project" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label3" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label4" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">预算金额</asp:Label></td><td><asp:TextBox id="SumCount" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">项目开始日期</asp:Label></td><td><asp:TextBox id="StartTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">项目结束日期</asp:Label></td><td><asp:TextBox id="EndTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">项目说明</td><td><asp:TextBox id="Info" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="ImageButton1" ToolTip="ImageButton1" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="Imagebutton2" ToolTip="Imagebutton2" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Msg" runat="server">相关客户</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关订单编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Order" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关员工</td><td><asp:TextBox id="Wsdn_TalbeTra_Employee" runat="server" Columns="30" /></td></tr>
<tr><td align="right">项目</td><td><asp:TextBox id="ProjectName" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label38" runat="server">备忘内容</asp:Label></td><td><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" HeaderText="文件" Target="_blank"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" CellPadding="2" ForeColor="Red"></asp:DataGrid></td></tr>
<tr><td align="right"><asp:Label id="LabelCF" runat="server">打印方式</asp:Label></td><td><asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="网页打印">网页打印</asp:ListItem><asp:ListItem Value="Word打印">Word打印</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
