<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.CommunionView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户交流记录</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>客户交流记录</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button2" runat="server" Text="更多" /> <asp:Button id="btPrint" runat="server" Text="打印" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
<tr><td align="right">交流类型</td><td><asp:DropDownList id="Melvovex_TalbeTra_Class" runat="server"><asp:ListItem Value="电话">电话</asp:ListItem><asp:ListItem Value="传真">传真</asp:ListItem><asp:ListItem Value="邮件">邮件</asp:ListItem><asp:ListItem Value="信函">信函</asp:ListItem><asp:ListItem Value="面谈">面谈</asp:ListItem><asp:ListItem Value="其他">其他</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">内容</td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="返回列表" ToolTip="返回列表" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton5" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td colspan="2"><asp:Label id="LabelCF" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label2" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label9" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label10" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label3" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label4" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label11" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label12" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label6" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label7" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label8" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label13" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label14" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label15" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Label16" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">客户编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right">标题</td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right">编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right">原始编号</td><td><asp:TextBox id="Melvovex_TalbeTra_OId" runat="server" Columns="30" /></td></tr>
<tr><td align="right">类型</td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right">客户</td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关联系人</td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right">部门</td><td><asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关员工</td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" Columns="30" /></td></tr>
<tr><td align="right">记录时间</td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /></td></tr>
<tr><td align="right">相关电话</td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right">时间</td><td><asp:TextBox id="Melvovex_TalbeTra_OTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right">时间</td><td><asp:TextBox id="Melvovex_TalbeTra_OTime1" runat="server" Columns="30" /></td></tr>
<tr><td align="right">始发地址</td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right">始发邮编</td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" Columns="30" /></td></tr>
<tr><td align="right">接收地址</td><td><asp:TextBox id="Melvovex_TalbeTra_Address1" runat="server" Columns="30" /></td></tr>
<tr><td align="right">接收邮编</td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum1" runat="server" Columns="30" /></td></tr>
</table>
</form>
</body>
</html>
