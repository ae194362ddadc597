<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.ServiceView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>客户服务</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>客户服务</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button5" runat="server" Text="更多" /> <asp:Button id="btPrint" runat="server" Text="打印" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="LabelCF" runat="server">编号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">主题</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Title" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">协作人</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_CoName" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">客户</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">类型</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">方式</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Way" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">进度</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Rate" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">开始时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_FromTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">结束时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ToTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">优先级</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">费用</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Money" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="ImageButton1" ToolTip="ImageButton1" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">联系人</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">部门</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">项目</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Project" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">备注</td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
