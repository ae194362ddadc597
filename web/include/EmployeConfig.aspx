<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.EmployeConfig" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>系统设置</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
	<tr><td><b>系统设置</b> <asp:ImageButton id="btHelp" runat="server" ImageUrl="../images/blank.gif" AlternateText="帮助" ToolTip="帮助" /></td></tr>
	<tr><td><asp:Panel id="Panel1" runat="server">
		<asp:Button id="Button1" runat="server" Text="系统配置" OnClientClick="location.href='EsystemConfig.aspx';return false;" /> 各模块下拉列表的配置内容
	</asp:Panel></td></tr>
	<tr><td><asp:Panel id="Panel2" runat="server">
		<asp:Button id="Button2" runat="server" Text="公司信息" OnClientClick="location.href='../Config/Config.aspx';return false;" /> 公司资料、邮件服务器、税率
	</asp:Panel></td></tr>
	<tr><td><asp:Panel id="Panel3" runat="server">
		<asp:Button id="Button3" runat="server" Text="数据备份" OnClientClick="location.href='../Config/Backup.aspx';return false;" /> 备份数据库、清除进销存数据
	</asp:Panel></td></tr>
	<tr><td><asp:Panel id="Panel5" runat="server">
		<asp:Button id="Button4" runat="server" Text="帮助管理" OnClientClick="location.href='../help/allhelp.aspx';return false;" /> 编辑各模块的帮助信息
	</asp:Panel></td></tr>
	<tr><td><asp:Panel id="Panel7" runat="server">
		<a href="../Infopath/myinfopath.aspx">信息路径</a> | <a href="../Tools/Sendmail.aspx">发送邮件</a>
	</asp:Panel></td></tr>
	<tr><td><asp:Panel id="Panel8" runat="server">
		<a href="../Tools/index.aspx">实用工具</a>
	</asp:Panel></td></tr>
</table>
</form>
</body>
</html>
