<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Crm.ActionCal" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>行动计划月历</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<h3>行动计划月历</h3>
<asp:DropDownList id="YearSelect" runat="server" AutoPostBack="True"></asp:DropDownList>年
<asp:DropDownList id="MonthSelect" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" />
<asp:Button id="Button1" runat="server" Text="返回列表" />
<asp:Calendar id="Calendar1" runat="server" Width="100%" ShowGridLines="True" DayStyle-VerticalAlign="Top" DayStyle-Height="60px" TitleStyle-BackColor="#E0E8F0"></asp:Calendar>
<asp:Button id="Button2" runat="server" Text="返回列表" />
</form>
</body>
</html>
