<%@ Page language="c#" AutoEventWireup="false" Inherits="CydaNex.Office.FileManage" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>文件管理</title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<div>办公: <a href="Notes.aspx">公告通知</a> | <a href="Meeting.aspx">会议记录</a> | <a href="Train.aspx">培训讲座</a> | <a href="Knowledge.aspx">知识库</a> | <a href="Leave.aspx">请假申请</a> | <a href="OutSide.aspx">外出登记</a> | <a href="NeedReimb.aspx">报销申请</a> | <a href="Bargain.aspx">合同管理</a> | <a href="Things.aspx">办公物品</a> | <a href="PicUpload.aspx">图片库</a> | <a href="FileManage.aspx">文件</a> | <a href="../Message/inbox.aspx">在线消息</a></div>
	<span id="allFiles" runat="server"></span><br>
</form>
</body>
</html>
