<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Human.DetCLRight" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Label id="Label1" runat="server" /><br>
	<asp:Label id="right" runat="server" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:ImageButton id="btHelpo" runat="server" ImageUrl="../images/blank.gif" AlternateText="btHelpo" ToolTip="btHelpo" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Label id="Label3" runat="server" /><br>
	<asp:Panel id="Panel2" runat="server"></asp:Panel><br>
	<asp:Label id="Label2" runat="server" /><br>
	<asp:Label id="Label4" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	城市 <asp:TextBox id="SCITY" runat="server" /><br>
	地区 <asp:TextBox id="SAREA" runat="server" /><br>
	客户类型 <asp:TextBox id="STYPE" runat="server" /><br>
	行业 <asp:TextBox id="SHY" runat="server" /><br>
	性质 <asp:TextBox id="SXZ" runat="server" /><br>
	来源 <asp:TextBox id="SSY" runat="server" /><br>
	客户资料范围 <asp:RadioButtonList id="h8" runat="server"><asp:ListItem Value="0">默认范围(本人和公开客户)</asp:ListItem><asp:ListItem Value="1">按下列条件筛选本部门客户</asp:ListItem></asp:RadioButtonList><br>
	<asp:Button id="Button6" runat="server" Text="保存设置" /><br>
</form>
</body>
</html>
