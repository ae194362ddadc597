<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.Action" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>行动计划</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Label1" runat="server">行动计划</asp:Label></h3>
<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="N" Selected="True">行动计划</asp:ListItem><asp:ListItem Value="Y">回收站</asp:ListItem></asp:DropDownList>
<asp:Label id="Label2" runat="server">主题</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_Title" runat="server" />
<asp:Label id="Label4" runat="server">时间</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_Time" runat="server" />
<asp:Button id="Button1" runat="server" Text="查询" /> <asp:Button id="Button2" runat="server" Text="更多条件↓" />
<asp:Panel id="Panel1" runat="server" Visible="False">
负责人 <asp:TextBox id="Wsdn_TalbeTra_Name" runat="server" />
<asp:Label id="Label5" runat="server">协作人</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_CoName" runat="server" />
<asp:Label id="Label7" runat="server">类型</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_Type" runat="server" /><br>
<asp:Label id="Label3" runat="server">开始</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_FromTime" runat="server" />
<asp:Label id="Label8" runat="server">结束</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_ToTime" runat="server" />
<asp:Label id="Label6" runat="server">联系人</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_Linkman" runat="server" />
<asp:Label id="Label9" runat="server">内容</asp:Label> <asp:TextBox id="Wsdn_TalbeTra_Info" runat="server" />
</asp:Panel>
<div><asp:Button id="ImBtAdd" runat="server" Text="新增" /> <asp:Button id="BtnDelete" runat="server" Text="删除" OnClientClick="return confirm('确定要将所选项放进回收站？');" /> <asp:Button id="Button3" runat="server" Text="日历" /></div>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" CellPadding="3" BorderWidth="1">
	<HeaderStyle Font-Bold="True" BackColor="#E0E8F0"></HeaderStyle>
	<PagerStyle Mode="NumericPages"></PagerStyle>
	<Columns>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Title" HeaderText="主题"></asp:BoundColumn>
		<asp:HyperLinkColumn Visible="False" Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="ActionEdit.aspx?mode=edit&id={0}"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_CoName" HeaderText="协作人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="负责人"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:CheckBox id="ChkDelete" runat="server" /><asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Label id="Lgrid" runat="server" /> <asp:Label id="Label10" runat="server">转到第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label11" runat="server">页</asp:Label> <asp:Button id="Btpage" runat="server" Text="跳转" />
</form>
</body>
</html>
