<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.Meeting" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>会议记录</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<div>办公: <a href="Notes.aspx">公告通知</a> | <a href="Meeting.aspx">会议记录</a> | <a href="Train.aspx">培训讲座</a> | <a href="Knowledge.aspx">知识库</a> | <a href="Leave.aspx">请假申请</a> | <a href="OutSide.aspx">外出登记</a> | <a href="NeedReimb.aspx">报销申请</a> | <a href="Bargain.aspx">合同管理</a> | <a href="Things.aspx">办公物品</a> | <a href="PicUpload.aspx">图片库</a> | <a href="FileManage.aspx">文件</a> | <a href="../Message/inbox.aspx">在线消息</a></div>
	<h3><asp:Label id="Label1" runat="server">会议记录</asp:Label></h3>
	<asp:TextBox id="Txtsearch" runat="server" /> <asp:Button id="Btsearch" runat="server" Text="查询" />
	<asp:ImageButton id="ImBtAdd" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="新增" ToolTip="新增" BorderWidth="1" />
	<asp:ImageButton id="BtnDelete" runat="server" Width="72" Height="20" ImageUrl="../images/blank.gif" AlternateText="放入回收站" ToolTip="放入回收站" BorderWidth="1" />
	<asp:ImageButton id="btPrint" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="打印" ToolTip="打印" BorderWidth="1" />
	<asp:ImageButton id="Btoutput" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="导出" ToolTip="导出" BorderWidth="1" />
	<asp:ImageButton id="Btfresh" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="刷新" ToolTip="刷新" BorderWidth="1" />
	<asp:ImageButton id="btHelp" runat="server" Width="48" Height="20" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" BorderWidth="1" />
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><asp:Label id="thisid" runat="server" Visible="False" />
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:ButtonColumn Text="编辑" CommandName="Select" HeaderText="编辑"></asp:ButtonColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="会议主题"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Chair" HeaderText="主持人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_StartTime" HeaderText="开始时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_EndTime" HeaderText="结束时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_People" HeaderText="参加人员"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Prior" HeaderText="优先级"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="删除">
				<ItemTemplate>
					<asp:CheckBox id="ChkDelete" runat="server" />
					<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' />
				</ItemTemplate>
			</asp:TemplateColumn>
			<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Melvovex_TalbeTra_Id" DataNavigateUrlFormatString="MeetingView.aspx?id={0}" Target="_blank" HeaderText="查看"></asp:HyperLinkColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" />
	<asp:Label id="Label2" runat="server">第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label3" runat="server">页</asp:Label>
	<asp:Button id="Btpage" runat="server" Text="转到" />
</form>
</body>
</html>
