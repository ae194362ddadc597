<%@ Control Language="c#" AutoEventWireup="false" Inherits="PROJECT.UserControls.FileControl" %>
<table cellpadding="4">
	<tr><td>文件：</td><td><input type="file" id="txtFile" runat="server" size="40" /></td></tr>
	<tr><td>说明：</td><td><asp:TextBox id="TextBox1" runat="server" Width="300px" /></td></tr>
	<tr><td></td><td><asp:Button id="FileButton" runat="server" Text="上传" OnClick="Upload" /></td></tr>
	<tr><td colspan="2"><asp:Label id="txtMessage" runat="server" /></td></tr>
</table>
<asp:Label id="_Prefix" runat="server" Visible="False" />
<asp:Label id="_Folder" runat="server" Visible="False" Text="../UploadFile" />
<asp:Label id="_MaxLength" runat="server" Visible="False" />
<asp:Label id="_Type" runat="server" Visible="False" />
<asp:Label id="_FileName" runat="server" Visible="False" />
