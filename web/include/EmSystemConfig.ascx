<%@ Control Language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.EmSystemConfig" %>
<table width="100%" cellpadding="4">
	<tr><td colspan="2"><b>系统配置</b> <asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" />
		<asp:Button id="ImBtAdd" runat="server" Text="添加" /> <asp:Button id="BtnDelete" runat="server" Text="放进回收站" />
		<asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
	<tr><td valign="top" width="160">配置类型：<br>
		<asp:ListBox id="ListBox1" runat="server" Rows="20" Width="150px" AutoPostBack="True"></asp:ListBox></td>
	<td valign="top">
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%">
			<Columns>
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="内容" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Ctype" HeaderText="类型" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Num" HeaderText="数值表示" />
				<asp:BoundColumn DataField="Melvovex_TalbeTra_Info" HeaderText="说明" />
				<asp:TemplateColumn HeaderText="删除">
					<ItemTemplate>
						<asp:CheckBox id="ChkDelete" runat="server" />
						<asp:TextBox id="TextBox1" runat="server" Visible="False" CssClass='<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>' AccessKey='<%# DataBinder.Eval(Container.DataItem, "DeleteFlag") %>' />
						<a href='EmConfigEdit.aspx?mode=edit&id=<%# DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Id") %>&type=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem, "Melvovex_TalbeTra_Ctype").ToString()) %>'>修改</a>
					</ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
			<PagerStyle Mode="NumericPages" />
		</asp:DataGrid>
	</td></tr>
</table>
