<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Office.PicUpload" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>图片库</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<div>办公: <a href="Notes.aspx">公告通知</a> | <a href="Meeting.aspx">会议记录</a> | <a href="Train.aspx">培训讲座</a> | <a href="Knowledge.aspx">知识库</a> | <a href="Leave.aspx">请假申请</a> | <a href="OutSide.aspx">外出登记</a> | <a href="NeedReimb.aspx">报销申请</a> | <a href="Bargain.aspx">合同管理</a> | <a href="Things.aspx">办公物品</a> | <a href="PicUpload.aspx">图片库</a> | <a href="FileManage.aspx">文件</a> | <a href="../Message/inbox.aspx">在线消息</a></div>
	<h3>图片库</h3>
	<asp:Label id="Label6" runat="server">名称</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" />
	<asp:Label id="Label7" runat="server">上传人</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Uploader" runat="server" />
	<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem>正常图片</asp:ListItem><asp:ListItem>回收站图片</asp:ListItem></asp:DropDownList>
	<asp:Button id="BtSearch" runat="server" Text="查询" /> <asp:Button id="Btmore" runat="server" Text="更多条件↓" />
	<asp:Panel id="Panel2" runat="server" Visible="False">
		<asp:Label id="Label8" runat="server">类别</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Class" runat="server" />
		<asp:Label id="Label9" runat="server">上传时间</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" />
		<asp:Label id="Label10" runat="server">优先级</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Prior1" runat="server" />
		<asp:Label id="Label11" runat="server">部门</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" />
	</asp:Panel>
	<asp:Button id="Btupload" runat="server" Text="上传图片" /> <asp:Button id="BtDel" runat="server" Text="按勾选设置回收站" />
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
		<PagerStyle Mode="NumericPages"></PagerStyle>
		<Columns>
			<asp:TemplateColumn HeaderText="图片">
				<ItemTemplate><a href='../UploadIMG/<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name") %>' target="_blank"><img src='../UploadIMG/<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Name") %>' width="80" border="0"></a></ItemTemplate>
			</asp:TemplateColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Class" HeaderText="类别"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Uploader" HeaderText="上传人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Department" HeaderText="部门"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="上传时间"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Prior" HeaderText="优先级"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="说明"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="回收站">
				<ItemTemplate>
					<asp:CheckBox id="ChkDelete" runat="server" />
					<asp:TextBox id="TextBox1" runat="server" Visible="False" AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' />
				</ItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Label id="Lgrid" runat="server" />
	<asp:Label id="Label2" runat="server">第</asp:Label><asp:DropDownList id="Tbpage" runat="server"></asp:DropDownList><asp:Label id="Label3" runat="server">页</asp:Label>
	<asp:Button id="Btpage" runat="server" Text="转到" />
</form>
</body>
</html>
