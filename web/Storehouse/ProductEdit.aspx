<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="RalvoLix.Storehouse.ProductEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>商品/产品资料</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
	<b>商品/产品资料</b> <asp:Label id="thisid" runat="server" Visible="False" /> <asp:Label id="LabelCF" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" Visible="False" ForeColor="Red"></asp:DataGrid>
	<asp:Button id="Button1" runat="server" Text="基本资料↓" />
	<asp:Panel id="Panel1" runat="server">
	<table border="0" cellpadding="2">
		<tr><td>编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" /></td></tr>
		<tr><td><asp:Label id="Label1" runat="server">产品名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label2" runat="server">产品简称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Sname" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label3" runat="server">产品类型</asp:Label></td><td><asp:TextBox id="TypeName" runat="server" ReadOnly="True" /><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Width="40" /></td></tr>
		<tr><td><asp:Label id="Label5" runat="server">单位</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Unit" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label4" runat="server">规格</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Spec" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label7" runat="server">产地</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_From" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label6" runat="server">供应商</asp:Label></td><td><asp:TextBox id="Providername" runat="server" /> 编号<asp:TextBox id="ProviderID" runat="server" Width="40" Text="0" /></td></tr>
		<tr><td><asp:Label id="Label8" runat="server">生产商</asp:Label></td><td><asp:TextBox id="Companyname" runat="server" /> 编号<asp:TextBox id="CompanyID" runat="server" Width="40" Text="0" /></td></tr>
		<tr><td><asp:Label id="Label9" runat="server">条形码</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Code" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label10" runat="server">批号</asp:Label></td><td><asp:TextBox id="pihao" runat="server" /></td></tr>
		<tr><td>品牌</td><td><asp:TextBox id="band" runat="server" /></td></tr>
		<tr><td>包装</td><td><asp:TextBox id="pack" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label24" runat="server">最小订量</asp:Label></td><td><asp:TextBox id="minnum" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label25" runat="server">最小包装</asp:Label></td><td><asp:TextBox id="minpack" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label28" runat="server">尺寸</asp:Label></td><td><asp:TextBox id="csize" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label29" runat="server">毛重</asp:Label></td><td><asp:TextBox id="Gw" runat="server" /></td></tr>
		<tr><td>其它</td><td><asp:TextBox id="Str1" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label11" runat="server">现有库存</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_St" runat="server" /> 实际库存：<asp:Label id="Pnum" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label12" runat="server">库存上限</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_StTop" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label13" runat="server">库存下限</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_StBottom" runat="server" /></td></tr>
	</table>
	</asp:Panel>
	<asp:Button id="Button5" runat="server" Text="价格资料↓" />
	<asp:Panel id="Panel3" runat="server">
	<table border="0" cellpadding="2">
		<tr><td><asp:Label id="Label14" runat="server">成本价</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_CostPrice" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label15" runat="server">市场价</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_MarketPrice" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label16" runat="server">代理价</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_AgentPrice" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label17" runat="server">预设价格一</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Price1" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label18" runat="server">预设价格二</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Price2" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label19" runat="server">预设价格三</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Price3" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label20" runat="server">预设价格四</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Price4" runat="server" /></td></tr>
		<tr><td><asp:Label id="Label21" runat="server">其它</asp:Label></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsService" runat="server" Text="服务类产品" /> <asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" Checked="True" /> <asp:CheckBox id="DeleteFlag" runat="server" Text="放进回收站" /></td></tr>
	</table>
	</asp:Panel>
	产品详细内容：<br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" />
	<asp:Button id="BtSubmit" runat="server" Text="保存" />
	<asp:Button id="Btcopy" runat="server" Text="复制" />
	<asp:Button id="Button2" runat="server" Text="返回" />
	<asp:DropDownList id="PrintList" runat="server"><asp:ListItem>网页打印</asp:ListItem><asp:ListItem>Word打印</asp:ListItem></asp:DropDownList>
	<asp:Button id="BtPrint" runat="server" Text="打印" />
	<asp:Button id="Button7" runat="server" Text="查看库存" />
	<asp:Label id="Msg" runat="server" ForeColor="Red" /><br>
	<hr>
	<b>产品图片</b><br>
	<asp:Label id="Label26" runat="server">图一：</asp:Label><input type="file" id="File1" runat="server" />
	<asp:Label id="Label27" runat="server">图二：</asp:Label><input type="file" id="File2" runat="server" />
	<asp:Button id="BtUpload" runat="server" Text="上传图片" />
	<asp:TextBox id="Imageurl" runat="server" Visible="False" /><asp:TextBox id="BigImageurl" runat="server" Visible="False" /><br>
	<asp:PlaceHolder id="PlaceHolder1" runat="server" /> <asp:PlaceHolder id="PlaceHolder2" runat="server" />
	<hr>
	<asp:Label id="Label22" runat="server" Font-Bold="True">评论</asp:Label><br>
	<asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Columns="60" Rows="3" />
	<asp:Button id="BtNote" runat="server" Text="发表评论" />
	<asp:DataGrid id="DataGridNote" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Name" HeaderText="评论"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="发表人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
	<hr>
	<asp:Label id="Label23" runat="server" Font-Bold="True">相关文件</asp:Label>
	<asp:Button id="BtFile" runat="server" Text="上传文件" />
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="2">
		<Columns>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Id" HeaderText="编号"></asp:BoundColumn>
			<asp:HyperLinkColumn DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_Url" DataNavigateUrlFormatString="{0}" Target="_blank" HeaderText="文件"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
			<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
			<asp:ButtonColumn Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
