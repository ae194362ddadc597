<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.ClView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>企业资料</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>企业资料</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button4" runat="server" Text="显示/隐藏" /> <asp:Button id="Button7" runat="server" Text="更多" /> <asp:Button id="Button5" runat="server" Text="更多" /> <asp:Button id="btPrint" runat="server" Text="打印" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right">编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td colspan="2"><asp:Label id="LabelCF" runat="server" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">客户名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">主要联系人</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">客户类别</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ClinetType" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">客户性质</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Character" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">所处行业</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Vocation" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">商业关系</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Relation" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label15" runat="server">电话</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">传真</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Fax" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">最近联络时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_LatelyTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">第一次会谈时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_FirstTime" runat="server" Columns="30" /> <asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label17" runat="server">电子邮件</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Email" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">公司主页</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_URL" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">国家</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Country" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">省份</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Provine" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">城市</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_City" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">地区</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Region" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label19" runat="server">邮编</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label18" runat="server">地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label34" runat="server">相关部门</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">跟进员工</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label37" runat="server">录入人员</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Recorder" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label36" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsClient" runat="server" Text="客户" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsProvide" runat="server" Text="供应商" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsCompany" runat="server" Text="厂商" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsOther" runat="server" Text="其他企业" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="Label20" runat="server">主要产品</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Mproduct" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label33" runat="server">税号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Tax" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label21" runat="server">主要用户</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Muser" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label22" runat="server">上级机构</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Pdetp" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label23" runat="server">主要机构</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Mdept" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label24" runat="server">法人代表</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Corporation" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label25" runat="server">总经理</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Manager" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label26" runat="server">员工数</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Peoples" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label27" runat="server">年营业额</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Turnover" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label28" runat="server">财务状况</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Fstatus" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label29" runat="server">注册时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_RegTime" runat="server" Columns="30" /> <asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1" Width="14" Height="14" /></td></tr>
<tr><td align="right"><asp:Label id="Label30" runat="server">开户银行</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Bank" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label31" runat="server">银行账号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_BankAccount" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label32" runat="server">经营范围</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Farea" runat="server" Columns="30" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel4" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="LabelstrA" runat="server">自定义strA</asp:Label></td><td><asp:TextBox id="strA" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrB" runat="server">自定义strB</asp:Label></td><td><asp:TextBox id="strB" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrC" runat="server">自定义strC</asp:Label></td><td><asp:TextBox id="strC" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrD" runat="server">自定义strD</asp:Label></td><td><asp:TextBox id="strD" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrE" runat="server">自定义strE</asp:Label></td><td><asp:TextBox id="strE" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrF" runat="server">自定义strF</asp:Label></td><td><asp:TextBox id="strF" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrG" runat="server">自定义strG</asp:Label></td><td><asp:TextBox id="strG" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelstrH" runat="server">自定义strH</asp:Label></td><td><asp:TextBox id="strH" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldecA" runat="server">数字型自定义信息格式错</asp:Label></td><td><asp:TextBox id="decA" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldecB" runat="server">数字型自定义信息格式错</asp:Label></td><td><asp:TextBox id="decB" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldecC" runat="server">数字型自定义信息格式错</asp:Label></td><td><asp:TextBox id="decC" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldecD" runat="server">数字型自定义信息格式错</asp:Label></td><td><asp:TextBox id="decD" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelintA" runat="server">整型自定义信息格式错</asp:Label></td><td><asp:TextBox id="intA" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabelintB" runat="server">整型自定义信息格式错</asp:Label></td><td><asp:TextBox id="intB" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldateA" runat="server">自定义dateA</asp:Label></td><td><asp:TextBox id="dateA" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="LabeldateB" runat="server">自定义dateB</asp:Label></td><td><asp:TextBox id="dateB" runat="server" Columns="30" /></td></tr>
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
