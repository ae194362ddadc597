<%@ Page language="c#" AutoEventWireup="false" ValidateRequest="false" Inherits="VelsaTor.EmpEdit" %>
<%@ Register TagPrefix="uc1" TagName="Css" Src="../include/Css.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title></title></head>
<body>
<uc1:Css id="Css1" runat="server" />
<form id="Form1" method="post" runat="server">
	<asp:Button id="Button3" runat="server" Text="个人信息" /><br>
	<asp:Label id="LabelCF" runat="server" /><br>
	编号 <asp:TextBox id="Melvovex_TalbeTra_Id" runat="server" /><br>
	<asp:Label id="Label52" runat="server" /><br>
	<asp:DataGrid id="DGValidate" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<asp:Label id="Label1" runat="server" /><br>
	名称 <asp:TextBox id="Melvovex_TalbeTra_Name" runat="server" /><br>
	<asp:Label id="Label2" runat="server" /><br>
	性别 <asp:RadioButtonList id="Melvovex_TalbeTra_Sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList><br>
	<asp:Label id="Label30" runat="server" /><br>
	登录名 <asp:TextBox id="Melvovex_TalbeTra_OldName" runat="server" /><br>
	<asp:Label id="Label31" runat="server" /><br>
	英文名 <asp:TextBox id="Melvovex_TalbeTra_Ename" runat="server" /><br>
	<asp:Label id="Label3" runat="server" /><br>
	部门 <asp:TextBox id="Melvovex_TalbeTra_Department" runat="server" /><br>
	<asp:Label id="Label7" runat="server" /><br>
	职位 <asp:TextBox id="Melvovex_TalbeTra_Postion" runat="server" /><br>
	<asp:Label id="Label8" runat="server" /><br>
	职称 <asp:TextBox id="Melvovex_TalbeTra_Tech" runat="server" /><br>
	<asp:Label id="Label25" runat="server" /><br>
	入职时间 <asp:TextBox id="Melvovex_TalbeTra_JoinCompanyTime" runat="server" /><br>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label26" runat="server" /><br>
	参加工作时间 <asp:TextBox id="Melvovex_TalbeTra_FirstWorkTime" runat="server" /><br>
	<asp:ImageButton id="Imagebutton2" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label33" runat="server" /><br>
	办公电话 <asp:TextBox id="Melvovex_TalbeTra_Cphone" runat="server" /><br>
	<asp:Label id="Label34" runat="server" /><br>
	Email <asp:TextBox id="Melvovex_TalbeTra_Email" runat="server" /><br>
	<asp:Label id="Label35" runat="server" /><br>
	地址 <asp:TextBox id="Melvovex_TalbeTra_Address" runat="server" /><br>
	<asp:Label id="Label36" runat="server" /><br>
	邮编 <asp:TextBox id="Melvovex_TalbeTra_Postnum" runat="server" /><br>
	<asp:Label id="Label37" runat="server" /><br>
	户口所在地 <asp:TextBox id="Melvovex_TalbeTra_RegPlace" runat="server" /><br>
	<asp:Label id="Label38" runat="server" /><br>
	籍贯 <asp:TextBox id="Melvovex_TalbeTra_NationPlace" runat="server" /><br>
	<asp:Label id="Label39" runat="server" /><br>
	民族 <asp:TextBox id="Melvovex_TalbeTra_Nation" runat="server" /><br>
	<asp:Label id="Label40" runat="server" /><br>
	手机 <asp:TextBox id="Melvovex_TalbeTra_Mobile" runat="server" /><br>
	<asp:Label id="Label41" runat="server" /><br>
	家庭电话 <asp:TextBox id="Melvovex_TalbeTra_Fphone" runat="server" /><br>
	<asp:Label id="Label42" runat="server" /><br>
	生日 <asp:TextBox id="Melvovex_TalbeTra_Birthday" runat="server" /><br>
	<asp:ImageButton id="Imagebutton3" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label49" runat="server" /><br>
	合同开始 <asp:TextBox id="Melvovex_TalbeTra_BargainBeginTime" runat="server" /><br>
	<asp:ImageButton id="Imagebutton4" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label50" runat="server" /><br>
	合同结束 <asp:TextBox id="Melvovex_TalbeTra_BargainEndTime" runat="server" /><br>
	<asp:ImageButton id="Imagebutton5" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label24" runat="server" /><br>
	权限 <asp:CheckBoxList id="RightCode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="客户">客户</asp:ListItem><asp:ListItem Value="人事">人事</asp:ListItem><asp:ListItem Value="办公">办公</asp:ListItem><asp:ListItem Value="采购">采购</asp:ListItem><asp:ListItem Value="销售">销售</asp:ListItem><asp:ListItem Value="仓管">仓管</asp:ListItem><asp:ListItem Value="财务">财务</asp:ListItem><asp:ListItem Value="系统管理员">系统管理员</asp:ListItem></asp:CheckBoxList><br>
	<asp:Label id="Label28" runat="server" /><br>
	角色 <asp:RadioButtonList id="RoleCode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="管理员">管理员</asp:ListItem><asp:ListItem Value="员工">员工</asp:ListItem></asp:RadioButtonList><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsPublic" runat="server" Text="公开" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_Ismerry" runat="server" Text="已婚" /><br>
	<asp:CheckBox id="Melvovex_TalbeTra_IsStay" runat="server" Text="在职" /><br>
	<asp:CheckBox id="DeleteFlag" runat="server" Text="删除标记" /><br>
	<asp:Label id="Label23" runat="server" /><br>
	离职时间 <asp:TextBox id="Melvovex_TalbeTra_LeaveTime" runat="server" /><br>
	<asp:ImageButton id="Imagebutton7" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Panel id="Panel1" runat="server"></asp:Panel><br>
	<asp:Button id="Button4" runat="server" Text="联系方式" /><br>
	<asp:Label id="Label9" runat="server" /><br>
	毕业学校 <asp:TextBox id="Melvovex_TalbeTra_School" runat="server" /><br>
	<asp:Label id="Label10" runat="server" /><br>
	专业 <asp:TextBox id="Melvovex_TalbeTra_Speciality" runat="server" /><br>
	<asp:Label id="Label11" runat="server" /><br>
	学历 <asp:TextBox id="Melvovex_TalbeTra_Degree" runat="server" /><br>
	<asp:Label id="Label12" runat="server" /><br>
	毕业时间 <asp:TextBox id="Melvovex_TalbeTra_Graduate" runat="server" /><br>
	<asp:ImageButton id="Imagebutton6" runat="server" ImageUrl="../images/blank.gif" AlternateText="时间差" ToolTip="时间差" BorderWidth="1px" Width="60px" Height="20px" /><br>
	<asp:Label id="Label13" runat="server" /><br>
	外语 <asp:TextBox id="Melvovex_TalbeTra_EduLanguage" runat="server" /><br>
	<asp:Label id="Label14" runat="server" /><br>
	外语水平 <asp:TextBox id="Melvovex_TalbeTra_EduLangLevel" runat="server" /><br>
	<asp:Label id="Label15" runat="server" /><br>
	计算机水平 <asp:TextBox id="Melvovex_TalbeTra_EduComputer" runat="server" /><br>
	<asp:Label id="Label16" runat="server" /><br>
	教育经历 <asp:TextBox id="Melvovex_TalbeTra_EduInfo" runat="server" /><br>
	<asp:Panel id="Panel2" runat="server"></asp:Panel><br>
	<asp:Button id="Button6" runat="server" Text="其他信息" /><br>
	<asp:Label id="Label27" runat="server" /><br>
	政治面貌 <asp:TextBox id="Melvovex_TalbeTra_Politi" runat="server" /><br>
	<asp:Label id="Label29" runat="server" /><br>
	办公地点 <asp:TextBox id="Melvovex_TalbeTra_OfficePlace" runat="server" /><br>
	<asp:Label id="Label32" runat="server" /><br>
	特长 <asp:TextBox id="Melvovex_TalbeTra_GoodAt" runat="server" /><br>
	<asp:Label id="Label5" runat="server" /><br>
	工资方式 <asp:DropDownList id="Melvovex_TalbeTra_SalaryType" runat="server"><asp:ListItem Value="月薪">月薪</asp:ListItem><asp:ListItem Value="年薪">年薪</asp:ListItem><asp:ListItem Value="计件">计件</asp:ListItem><asp:ListItem Value="计时">计时</asp:ListItem></asp:DropDownList><br>
	<asp:Label id="Label4" runat="server" /><br>
	聘用方式 <asp:DropDownList id="Melvovex_TalbeTra_EngageType" runat="server"><asp:ListItem Value="正式">正式</asp:ListItem><asp:ListItem Value="试用">试用</asp:ListItem><asp:ListItem Value="临时">临时</asp:ListItem><asp:ListItem Value="兼职">兼职</asp:ListItem></asp:DropDownList><br>
	<asp:Label id="Label43" runat="server" /><br>
	ICQ <asp:TextBox id="Melvovex_TalbeTra_ICQ" runat="server" /><br>
	<asp:Label id="Label44" runat="server" /><br>
	QQ <asp:TextBox id="Melvovex_TalbeTra_OICQ" runat="server" /><br>
	<asp:Label id="Label45" runat="server" /><br>
	MSN <asp:TextBox id="Melvovex_TalbeTra_MSN" runat="server" /><br>
	<asp:Label id="Label46" runat="server" /><br>
	其他联系 <asp:TextBox id="Melvovex_TalbeTra_LT" runat="server" /><br>
	<asp:Label id="Label17" runat="server" /><br>
	配偶姓名 <asp:TextBox id="Melvovex_TalbeTra_MateName" runat="server" /><br>
	<asp:Label id="Label18" runat="server" /><br>
	紧急联系人 <asp:TextBox id="Melvovex_TalbeTra_ContactName" runat="server" /><br>
	<asp:Label id="Label19" runat="server" /><br>
	紧急联系电话 <asp:TextBox id="Melvovex_TalbeTra_ContactPhone" runat="server" /><br>
	<asp:Label id="Label21" runat="server" /><br>
	社保号 <asp:TextBox id="Melvovex_TalbeTra_SocietyNO" runat="server" /><br>
	<asp:Label id="Label22" runat="server" /><br>
	医保号 <asp:TextBox id="Melvovex_TalbeTra_MedicaNO" runat="server" /><br>
	<asp:Label id="Label47" runat="server" /><br>
	开户银行 <asp:TextBox id="Melvovex_TalbeTra_Bank" runat="server" /><br>
	<asp:Label id="Label48" runat="server" /><br>
	银行帐号 <asp:TextBox id="Melvovex_TalbeTra_BankAccount" runat="server" /><br>
	<asp:Panel id="Panel4" runat="server"></asp:Panel><br>
	<asp:Button id="Button5" runat="server" Text="教育背景" /><br>
	<FTB:FreeTextBox id="Melvovex_TalbeTra_Info" runat="server" Width="600px" Height="200px" /><br>
	<asp:Panel id="Panel3" runat="server"></asp:Panel><br>
	<asp:Button id="Btcopy" runat="server" Text="复制" /><br>
	<asp:Button id="PwReset" runat="server" Text="重置密码为1" /><br>
	<asp:Button id="Button2" runat="server" Text="Button2" /><br>
	<asp:Button id="BtPrint" runat="server" Text="打印" /><br>
	打印方式 <asp:DropDownList id="PrintList" runat="server"><asp:ListItem Value="0">网页打印</asp:ListItem><asp:ListItem Value="1">导出Word</asp:ListItem></asp:DropDownList><br>
	<asp:CheckBox id="CheckBox2" runat="server" Text="" /><br>
	<asp:CheckBox id="CheckBox1" runat="server" Text="" /><br>
	<asp:Button id="BtFile" runat="server" Text="上传附件" /><br>
	<asp:Label id="Label51" runat="server" /><br>
	<asp:Button id="BtEdit" runat="server" Text="修改" /><br>
	<asp:Button id="BtNew" runat="server" Text="新增" /><br>
	<asp:Label id="Msg" runat="server" /><br>
	<asp:Label id="Label53" runat="server" /><br>
	<asp:Label id="Label6" runat="server" /><br>
	工资 <asp:TextBox id="Melvovex_TalbeTra_Salary" runat="server" /><br>
	身份证号 <asp:TextBox id="Melvovex_TalbeTra_Identity" runat="server" /><br>
	<asp:Label id="Label20" runat="server" /><br>
	<asp:Label id="Label54" runat="server" /><br>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="True" AllowPaging="True" Width="100%"></asp:DataGrid><br>
	<asp:DataGrid id="DataGridFile" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" >
	<Columns>
		<asp:HyperLinkColumn HeaderText="相关文件" DataTextField="Melvovex_TalbeTra_Name" DataNavigateUrlField="Melvovex_TalbeTra_URL" DataNavigateUrlFormatString="{0}" Target="_blank"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Employee" HeaderText="上传人"></asp:BoundColumn>
		<asp:BoundColumn DataField="Melvovex_TalbeTra_Time" HeaderText="时间"></asp:BoundColumn>
	</Columns>
	<PagerStyle Mode="NumericPages"></PagerStyle>
</asp:DataGrid><br>
</form>
</body>
</html>
