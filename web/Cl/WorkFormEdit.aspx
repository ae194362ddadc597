<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.WorkFormEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>服务派工单</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>服务派工单</h3>
<div><asp:Button id="Button1" runat="server" Text="显示/隐藏" /> <asp:Button id="Button5" runat="server" Text="显示/隐藏" /> <asp:Button id="BtSubmit" runat="server" Text="保存" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /> <asp:Button id="Button2" runat="server" Text="返回列表" /> <asp:Button id="BtPrint" runat="server" Text="打印" /> <asp:Button id="BtFile" runat="server" Text="上传附件" /> <asp:Button id="Button6" runat="server" Text="发表备忘" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="Label2" runat="server">编号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label3" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">客服地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label7" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label10" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label9" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label8" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label15" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label14" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label13" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label12" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label6" runat="server" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="ImageButton1" ToolTip="ImageButton1" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label16" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label35" runat="server">备忘内容</asp:Label></td><td><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
<tr><td align="right"><asp:Label id="Label40" runat="server">客户名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">派工原因</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Reason" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right">派工服务类型</td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right">联系人</td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label17" runat="server">解决过程/方法</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Way" runat="server" Columns="30" /></td></tr>
<tr><td align="right">联系电话</td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right">预约时间</td><td><asp:TextBox id="Melvovex_TalbeTra_PerTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">服务开始时间</td><td><asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">服务结束时间</td><td><asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">服务员工</td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关产品</td><td><asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" Columns="30" /></td></tr>
<tr><td align="right">产品序号</td><td><asp:TextBox id="Melvovex_TalbeTra_ProductSer" runat="server" Columns="30" /></td></tr>
<tr><td align="right">产品购买日期</td><td><asp:TextBox id="Melvovex_TalbeTra_BuyTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">产品情况</td><td><asp:TextBox id="Melvovex_TalbeTra_ProductInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right">费用</td><td><asp:TextBox id="Melvovex_TalbeTra_Money" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label11" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label18" runat="server">备注</asp:Label></td><td><asp:TextBox id="TextBox2" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label20" runat="server">客户反馈</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_FeedBack" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right">录入时间</td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Isback" runat="server" Text="" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsComplete" runat="server" Text="" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Locked" runat="server" Text="锁定" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
<tr><td align="right">费用说明</td><td><asp:TextBox id="Melvovex_TalbeTra_MoneyInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right"><asp:Label id="LabelCF" runat="server">其他信息</asp:Label></td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
<tr><td align="right">打印方式</td><td><asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="网页打印">网页打印</asp:ListItem><asp:ListItem Value="Word打印">Word打印</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" CellPadding="2" ForeColor="Red"></asp:DataGrid></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2" BorderWidth="1">
<HeaderStyle BackColor="#E0E8F0" />
<Columns>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
	<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" HeaderText="文件" Target="_blank"></asp:HyperLinkColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
	<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
</Columns>
</asp:DataGrid></td></tr>
</table>
</form>
</body>
</html>
