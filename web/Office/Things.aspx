<%@ Page language="c#" AutoEventWireup="false" Inherits="MelriLor.Office.Things" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>办公物品</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<div>办公: <a href="Notes.aspx">公告通知</a> | <a href="Meeting.aspx">会议记录</a> | <a href="Train.aspx">培训讲座</a> | <a href="Knowledge.aspx">知识库</a> | <a href="Leave.aspx">请假申请</a> | <a href="OutSide.aspx">外出登记</a> | <a href="NeedReimb.aspx">报销申请</a> | <a href="Bargain.aspx">合同管理</a> | <a href="Things.aspx">办公物品</a> | <a href="PicUpload.aspx">图片库</a> | <a href="FileManage.aspx">文件</a> | <a href="../Message/inbox.aspx">在线消息</a></div>
	<h3><asp:Label id="Label1" runat="server">办公物品</asp:Label></h3>
	<asp:DropDownList id="DropDownList1" runat="server">
		<asp:ListItem Value="Melvovex_TalbeTra_Name">名称</asp:ListItem>
		<asp:ListItem Value="Melvovex_TalbeTra_Ser">序列号</asp:ListItem>
		<asp:ListItem Value="Melvovex_TalbeTra_Employee">保管人</asp:ListItem>
		<asp:ListItem Value="Melvovex_TalbeTra_DepartMent">部门</asp:ListItem>
		<asp:ListItem Value="Melvovex_TalbeTra_Info">说明</asp:ListItem>
	</asp:DropDownList>
	<asp:TextBox id="TextBox1" runat="server" />
	<asp:Label id="Label3" runat="server">类型</asp:Label> <asp:DropDownList id="Melvovex_TalbeTra_Type" runat="server" AutoPostBack="True"></asp:DropDownList>
	<asp:Button id="Button1" runat="server" Text="查询" /> <asp:Button id="BtAdd" runat="server" Text="新增" />
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:HyperLinkColumn Text="使用记录" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="Things.aspx?id={0}" HeaderText="使用记录"></asp:HyperLinkColumn>
			<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="ThingsEdit.aspx?id={0}" HeaderText="编辑"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Ser" HeaderText="序列号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Type" HeaderText="类型"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="保管人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_DepartMent" HeaderText="部门"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Price" HeaderText="单价"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False" ShowFooter="True" Width="100%">
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="借用人" FooterText="合计"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_DepartMent" HeaderText="部门"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数量"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_StartTime" HeaderText="开始"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_EndTime" HeaderText="结束"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_State" HeaderText="状态"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Rate" HeaderText="损耗"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" />
	<asp:Label id="Label4" runat="server">第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label5" runat="server">页</asp:Label>
	<asp:Button id="Btpage" runat="server" Text="转到" /><asp:Label id="Label2" runat="server" />
</form>
</body>
</html>
