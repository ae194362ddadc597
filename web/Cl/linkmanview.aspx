<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.LinkmanView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>联系人资料</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>联系人资料</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button4" runat="server" Text="显示/隐藏" /> <asp:Button id="Button5" runat="server" Text="更多" /> <asp:Button id="btPrint" runat="server" Text="打印" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="LabelCF" runat="server">编号</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">联系人姓名</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">性别</asp:Label></td><td><asp:RadioButtonList id="Wsdn_TalbeTra_Sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="男" Selected="True">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">公司</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">客户部门</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Dept" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">联系人类型</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Class" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">职业</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Work" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label15" runat="server">职位</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Postion" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">职称</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Tech" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">电话</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">手机</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Mobile" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">传真号码</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Fax" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">电子邮件</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Email" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">生日</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Birthday" runat="server" Columns="30" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">主页</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_URL" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label23" runat="server">籍贯</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_NationPlace" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">城市</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_City" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label19" runat="server">邮编</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Postnum" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label18" runat="server">地址</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label36" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Time" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label37" runat="server">录入人员</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Recorder" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label35" runat="server">相关部门</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Wsdn_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="Label17" runat="server">兴趣爱好</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Like" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label20" runat="server">第一次会谈时间</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_FirstTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="Imagebutton2" ToolTip="Imagebutton2" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label21" runat="server">最近联络时间</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_LatelyTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label22" runat="server">年薪</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Salary" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">国家</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Country" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label24" runat="server">民族</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Nation" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label25" runat="server">配偶姓名</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Mate" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label26" runat="server">紧急联系人姓名</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_ContactName" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label27" runat="server">紧急联系电话</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_ContactPhone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label28" runat="server">身份证号码</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Identity" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label29" runat="server">开户银行</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Bank" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label30" runat="server">银行账户</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_ATM" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label31" runat="server">ICQ</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_ICQ" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label32" runat="server">OICQ</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_OICQ" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label33" runat="server">MSN</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_MSN" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label34" runat="server">小灵通</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_LT" runat="server" Columns="30" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">备注</td><td><FTB:FreeTextBox id="Wsdn_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
