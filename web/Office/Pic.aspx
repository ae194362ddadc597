<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Office.Pic" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>上传图片</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
	<h3><asp:Label id="Label2" runat="server">上传图片</asp:Label></h3>
	<asp:Panel id="Panel1" runat="server">
		<asp:Label id="Label3" runat="server">选择图片(gif/jpg，最多五张)</asp:Label><br>
		<input type="file" id="File1" runat="server" /><br>
		<input type="file" id="File2" runat="server" /><br>
		<input type="file" id="File3" runat="server" /><br>
		<input type="file" id="File4" runat="server" /><br>
		<input type="file" id="File5" runat="server" /><br>
		<asp:Label id="Label6" runat="server">类别</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Class" runat="server" /><br>
		优先级 <asp:TextBox id="Melvovex_TalbeTra_Prior" runat="server" /><br>
		员工 <asp:TextBox id="Melvovex_TalbeTra_Employee" runat="server" /><br>
		客户 <asp:TextBox id="Melvovex_TalbeTra_Client" runat="server" /><br>
		联系人 <asp:TextBox id="Melvovex_TalbeTra_Linkman" runat="server" /><br>
		项目 <asp:TextBox id="Melvovex_TalbeTra_Project" runat="server" /><br>
		<asp:Label id="Label4" runat="server">说明</asp:Label> <asp:TextBox id="Melvovex_TalbeTra_Info" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /><br>
		<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
		<input type="submit" id="Submit1" runat="server" value="上传" /> <asp:Button id="Button1" runat="server" Text="返回图片库" />
	</asp:Panel>
	<asp:Label id="Label1" runat="server" />
</form>
</body>
</html>
