<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.CommunionEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户交流记录</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>客户交流记录</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="BtPrint" runat="server" Text="打印" /> <asp:Button id="BtSubmit" runat="server" Text="保存" /> <asp:Button id="Button2" runat="server" Text="更多" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /> <asp:Button id="BtFile" runat="server" Text="上传附件" /> <asp:Button id="Back" runat="server" Text="返回列表" /> <asp:Button id="Button6" runat="server" Text="发表备忘" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">原始编号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_OId" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">类型</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right">交流类型</td><td><asp:DropDownList id="Melvovex_TalbeTra_Class" runat="server"><asp:ListItem Value="电话">电话</asp:ListItem><asp:ListItem Value="传真">传真</asp:ListItem><asp:ListItem Value="邮件">邮件</asp:ListItem><asp:ListItem Value="信函">信函</asp:ListItem><asp:ListItem Value="面谈">面谈</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">相关联系人</td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label9" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">部门</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">相关员工</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="返回列表" ToolTip="返回列表" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right">记录时间</td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关电话</td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right">时间</td><td><asp:TextBox id="Melvovex_TalbeTra_OTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">时间</td><td><asp:TextBox id="Melvovex_TalbeTra_OTime1" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">始发地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">始发邮编</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label15" runat="server">接收地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address1" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">接收邮编</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum1" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton5" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">标题</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right">编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">客户</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" HeaderText="文件" Target="_blank"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:Label id="Label4" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label6" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label7" runat="server" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">公开</asp:Label></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /></td></tr>
<tr><td align="right">内容</td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">打印方式</td><td><asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="网页打印">网页打印</asp:ListItem><asp:ListItem Value="Word打印">Word打印</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">备注</td><td><asp:TextBox id="Info" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">客户编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label38" runat="server">备忘内容</asp:Label></td><td><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" CellPadding="2" ForeColor="Red"></asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:Label id="LabelCF" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
