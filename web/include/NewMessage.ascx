<%@ Control Language="c#" AutoEventWireup="false" Inherits="CydaNex.include.NewMessage" %>
<asp:Image id="Image1" runat="server" ImageUrl="../images/blank.gif" AlternateText="新消息" /><asp:HyperLink id="Hl" runat="server" />
<asp:Image id="Image2" runat="server" ImageUrl="../images/blank.gif" AlternateText="提醒" /><asp:HyperLink id="Hl2" runat="server" /> <asp:HyperLink id="Hl4" runat="server" />
<asp:Image id="Image3" runat="server" ImageUrl="../images/blank.gif" AlternateText="新任务" /><asp:HyperLink id="Hl3" runat="server" />
