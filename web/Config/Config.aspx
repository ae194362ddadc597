<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Config.Config" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>公司信息</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table cellpadding="4">
	<tr><td colspan="2"><asp:Label id="Label1" runat="server" Text="公司信息" Font-Bold="True" /></td></tr>
	<tr><td><asp:Label id="Label2" runat="server" Text="公司名称" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label9" runat="server" Text="法人代表" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Director" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label3" runat="server" Text="联系人" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label4" runat="server" Text="成立时间" /></td><td><asp:TextBox id="Melvovex_TalbeTra_BuildTime" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label5" runat="server" Text="电话" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Phone" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label6" runat="server" Text="传真" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Fax" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label7" runat="server" Text="地址" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label8" runat="server" Text="邮编" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label11" runat="server" Text="网址" /></td><td><asp:TextBox id="Melvovex_TalbeTra_URL" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label10" runat="server" Text="电子邮件" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Email" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label12" runat="server" Text="SMTP服务器" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Smtp" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label15" runat="server" Text="SMTP用户(发件人)" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Manager" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label13" runat="server" Text="SMTP密码" /></td><td><asp:TextBox id="Melvovex_TalbeTra_SmtpPassword" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label16" runat="server" Text="税率" /></td><td><asp:TextBox id="Tax" runat="server" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label14" runat="server" Text="公司简介" /></td><td><asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" TextMode="MultiLine" Rows="5" Width="300px" /></td></tr>
	<tr><td><asp:Label id="Label17" runat="server" Text="提示信息" /></td><td><asp:TextBox id="tip" runat="server" TextMode="MultiLine" Rows="3" Width="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="Button1" runat="server" Text="保存" /> <asp:Label id="Msg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
