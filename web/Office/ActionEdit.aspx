<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.ActionEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>行动计划</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>行动计划</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button5" runat="server" Text="更多" /> <asp:Button id="BtSubmit" runat="server" Text="保存" /> <asp:Button id="BtPrint" runat="server" Text="打印" /> <asp:Button id="Button3" runat="server" Text="日历" /> <asp:Button id="Button2" runat="server" Text="返回列表" /> <asp:Button id="Btcopy" runat="server" Text="复制为新记录" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">员工ID</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">行动标题</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Title" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">配合人员</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_CoName" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">填写日期</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Time" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">行动类型</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">解决方法</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Way" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">完成率</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Rate" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">开始时间</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_FromTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">结束时间</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_ToTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">重要性</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Prior" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">涉及客户</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">涉及联系人</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">相关项目</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Project" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">所在部门</asp:Label></td><td><asp:TextBox id="Wsdn_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Wsdn_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
<tr><td colspan="2"><asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" CellPadding="2" ForeColor="Red"></asp:DataGrid></td></tr>
<tr><td align="right"><asp:Label id="LabelCF" runat="server">内容</asp:Label></td><td><FTB:FreeTextBox id="Wsdn_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
<tr><td align="right">客户编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right">联系人编号</td><td><asp:TextBox id="Wsdn_TalbeTra_Linkmanid" runat="server" Columns="30" /></td></tr>
<tr><td align="right">提前分钟</td><td><asp:DropDownList id="BeforeMinute" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="15">15</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="25">25</asp:ListItem><asp:ListItem Value="30">30</asp:ListItem><asp:ListItem Value="35">35</asp:ListItem><asp:ListItem Value="40">40</asp:ListItem><asp:ListItem Value="45">45</asp:ListItem><asp:ListItem Value="50">50</asp:ListItem><asp:ListItem Value="55">55</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">提前小时</td><td><asp:DropDownList id="BeforeHour" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="11">11</asp:ListItem><asp:ListItem Value="12">12</asp:ListItem><asp:ListItem Value="13">13</asp:ListItem><asp:ListItem Value="14">14</asp:ListItem><asp:ListItem Value="15">15</asp:ListItem><asp:ListItem Value="16">16</asp:ListItem><asp:ListItem Value="17">17</asp:ListItem><asp:ListItem Value="18">18</asp:ListItem><asp:ListItem Value="19">19</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem><asp:ListItem Value="21">21</asp:ListItem><asp:ListItem Value="22">22</asp:ListItem><asp:ListItem Value="23">23</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right">提前天数</td><td><asp:DropDownList id="BeforeDay" runat="server"><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem></asp:DropDownList></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="DeleteFlag" runat="server" Text="放入回收站" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsNotify" runat="server" Text="提醒" /></td></tr>
<tr><td align="right">打印方式</td><td><asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="网页打印">网页打印</asp:ListItem><asp:ListItem Value="Word打印">Word打印</asp:ListItem></asp:DropDownList></td></tr>
</table>
</form>
</body>
</html>
