<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.LinkmanEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>联系人资料</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>联系人资料</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button4" runat="server" Text="显示/隐藏" /> <asp:Button id="Button5" runat="server" Text="显示/隐藏" /> <asp:Button id="BtSubmit" runat="server" Text="保存" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /> <asp:Button id="Btsearch" runat="server" Text="分析" /> <asp:Button id="Button3" runat="server" Text="联系人分组" /> <asp:Button id="Button2" runat="server" Text="返回列表" /> <asp:Button id="BtPrint" runat="server" Text="打印" /> <asp:Button id="BtFile" runat="server" Text="上传附件" /> <asp:Button id="Button6" runat="server" Text="发表备忘" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="LabelCF" runat="server">编号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" Text="0" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">联系人姓名</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">性别</asp:Label></td><td><asp:RadioButtonList id="Melvovex_TalbeTra_Sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="男" Selected="True">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">公司</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">客户部门</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Dept" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">联系人类型</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Class" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">职业</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Work" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label15" runat="server">职位</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Postion" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">职称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Tech" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">电话</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">手机</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Mobile" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">传真号码</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Fax" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">电子邮件</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Email" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">生日</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Birthday" runat="server" Columns="30" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">主页</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_URL" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">国家</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Country" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">城市</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_City" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label19" runat="server">邮编</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label18" runat="server">地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label36" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label37" runat="server">录入人员</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Recorder" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label35" runat="server">相关部门</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Locked" runat="server" Text="锁定" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsWeb" runat="server" Text="网站联系人" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsMailList" runat="server" Text="" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="Label17" runat="server">兴趣爱好</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Like" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label20" runat="server">第一次会谈时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_FirstTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label21" runat="server">最近联络时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_LatelyTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label22" runat="server">年薪</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Salary" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label23" runat="server">籍贯</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_NationPlace" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label24" runat="server">民族</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Nation" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label25" runat="server">配偶姓名</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Mate" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label26" runat="server">紧急联系人姓名</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ContactName" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label27" runat="server">紧急联系电话</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ContactPhone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label28" runat="server">身份证号码</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Identity" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label29" runat="server">开户银行</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Bank" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label30" runat="server">银行账户</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ATM" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label31" runat="server">ICQ</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ICQ" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label32" runat="server">OICQ</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_OICQ" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label33" runat="server">MSN</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_MSN" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label34" runat="server">小灵通</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_LT" runat="server" Columns="30" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">备注</td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">打印方式</td><td><asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="网页打印">网页打印</asp:ListItem><asp:ListItem Value="Word打印">Word打印</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="CheckBox2" runat="server" Text="打印资料" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="CheckBox1" runat="server" Text="打印备注" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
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
<tr><td colspan="2"><asp:Label id="Label39" runat="server" /></td></tr>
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
