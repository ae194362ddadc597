<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.include.FileUp" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FileControl" Src="../UserControls/FileControl.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>上传附件</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
	<p><b>上传附件</b></p>
	<uc1:FileControl id="FileControl1" runat="server" />
</form>
</body>
</html>
