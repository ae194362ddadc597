<%@ Page language="c#" AutoEventWireup="false" Inherits="VelsaTor.Include.EsystemConfig" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EmSystemConfig" Src="EmSystemConfig.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>系统配置</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
<uc1:EmSystemConfig id="EmSystemConfig1" runat="server" />
</form>
</body>
</html>
