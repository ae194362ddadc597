<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.CL.WorkFormView" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>服务派工单</title>
</head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>服务派工单</h3>
<div><asp:Button id="Button1" runat="server" Text="更多" /> <asp:Button id="Button5" runat="server" Text="更多" /> <asp:Button id="btPrint" runat="server" Text="打印" /></div>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
<tr><td align="right"><asp:Label id="LabelCF" runat="server">客户编号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Clientid" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label2" runat="server">客户名称</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" Columns="30" /></td></tr>
<tr><td align="right">编号</td><td><asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" ReadOnly="True" Columns="8" /></td></tr>
<tr><td align="right"><asp:Label id="Label1" runat="server">派工原因</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Reason" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right"><asp:Label id="Label3" runat="server">派工服务类型</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Type" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label5" runat="server">联系人</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label4" runat="server">客服地址</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label7" runat="server">联系电话</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label10" runat="server">预约时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_PerTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label9" runat="server">服务开始时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_StartTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label8" runat="server">服务结束时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_EndTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label15" runat="server">服务员工</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label14" runat="server">相关产品</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Product" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label13" runat="server">产品序号</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ProductSer" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label12" runat="server">产品购买日期</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_BuyTime" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label6" runat="server">产品情况</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_ProductInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right"><asp:Label id="Label16" runat="server">费用</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Money" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label11" runat="server">费用说明</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_MoneyInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right"><asp:Label id="Label17" runat="server">解决过程/方法</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Way" runat="server" Columns="30" /></td></tr>
<tr><td align="right"><asp:Label id="Label20" runat="server">客户反馈</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_FeedBack" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td align="right"><asp:Label id="Label18" runat="server">录入时间</asp:Label></td><td><asp:TextBox id="Melvovex_TalbeTra_Time" runat="server" Columns="30" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="Isback" runat="server" Text="" /></td></tr>
<tr><td align="right"></td><td><asp:CheckBox id="IsComplete" runat="server" Text="" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
<table border="0" cellpadding="2">
</table>
</asp:Panel>
<table border="0" cellpadding="2">
<tr><td align="right">其他信息</td><td><FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /></td></tr>
<tr><td colspan="2"><asp:Label id="Msg" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
