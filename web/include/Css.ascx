<%@ Control Language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.Css" %>
<asp:Label id="Label1" runat="server" />
