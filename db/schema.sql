-- The database of the program, for SQLite through stubs/OleDb (the stand-in for SQL Server).
-- Dates are ISO text (yyyy-MM-dd HH:mm:ss) in DATETIME columns; ids auto-increment.

CREATE TABLE Melvovex_TalbeTra_Employee (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(50),
	Melvovex_TalbeTra_Sex NVARCHAR(100),
	RightCode NVARCHAR(500),
	RoleCode NVARCHAR(500),
	Melvovex_TalbeTra_Department NVARCHAR(50),
	Melvovex_TalbeTra_EngageType NVARCHAR(100),
	Melvovex_TalbeTra_SalaryType NVARCHAR(100),
	Melvovex_TalbeTra_Postion NVARCHAR(100),
	Melvovex_TalbeTra_Tech NVARCHAR(100),
	Melvovex_TalbeTra_Politi NVARCHAR(100),
	Melvovex_TalbeTra_OfficePlace NVARCHAR(100),
	Melvovex_TalbeTra_GoodAt NVARCHAR(100),
	Melvovex_TalbeTra_OldName NVARCHAR(100),
	Melvovex_TalbeTra_Ename NVARCHAR(100),
	Melvovex_TalbeTra_Cphone NVARCHAR(100),
	Melvovex_TalbeTra_Email NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(100),
	Melvovex_TalbeTra_Postnum NVARCHAR(100),
	Melvovex_TalbeTra_RegPlace NVARCHAR(100),
	Melvovex_TalbeTra_NationPlace NVARCHAR(100),
	Melvovex_TalbeTra_Nation NVARCHAR(100),
	Melvovex_TalbeTra_Mobile NVARCHAR(100),
	Melvovex_TalbeTra_Fphone NVARCHAR(100),
	Melvovex_TalbeTra_ICQ NVARCHAR(100),
	Melvovex_TalbeTra_OICQ NVARCHAR(100),
	Melvovex_TalbeTra_MSN NVARCHAR(100),
	Melvovex_TalbeTra_LT NVARCHAR(100),
	Melvovex_TalbeTra_School NVARCHAR(100),
	Melvovex_TalbeTra_Speciality NVARCHAR(100),
	Melvovex_TalbeTra_Degree NVARCHAR(100),
	Melvovex_TalbeTra_Graduate NVARCHAR(100),
	Melvovex_TalbeTra_EduLanguage NVARCHAR(100),
	Melvovex_TalbeTra_EduLangLevel NVARCHAR(100),
	Melvovex_TalbeTra_EduComputer NVARCHAR(100),
	Melvovex_TalbeTra_EduInfo NVARCHAR(100),
	Melvovex_TalbeTra_Bank NVARCHAR(100),
	Melvovex_TalbeTra_BankAccount NVARCHAR(100),
	Melvovex_TalbeTra_Ismerry NVARCHAR(100),
	Melvovex_TalbeTra_MateName NVARCHAR(100),
	Melvovex_TalbeTra_ContactName NVARCHAR(100),
	Melvovex_TalbeTra_ContactPhone NVARCHAR(100),
	Melvovex_TalbeTra_Identity NVARCHAR(100),
	Melvovex_TalbeTra_SocietyNO NVARCHAR(100),
	Melvovex_TalbeTra_MedicaNO NVARCHAR(100),
	Melvovex_TalbeTra_IsStay NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_Salary INT DEFAULT 0,
	Melvovex_TalbeTra_JoinCompanyTime DATETIME,
	Melvovex_TalbeTra_FirstWorkTime DATETIME,
	Melvovex_TalbeTra_BargainBeginTime DATETIME,
	Melvovex_TalbeTra_BargainEndTime DATETIME,
	Melvovex_TalbeTra_LeaveTime DATETIME,
	Melvovex_TalbeTra_Birthday DATETIME,
	PassWord NVARCHAR(50) DEFAULT '1',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N',
	Css NVARCHAR(100) DEFAULT '../css/style.css',
	PageSizeB INT DEFAULT 15,
	PageSizeS INT DEFAULT 10,
	NavType NVARCHAR(20),
	rightnumber NVARCHAR(10),
	IsOnline NCHAR(1) DEFAULT 'N',
	Status NVARCHAR(20),
	SCITY NVARCHAR(200) DEFAULT '',
	SAREA NVARCHAR(200) DEFAULT '',
	STYPE NVARCHAR(200) DEFAULT '',
	SHY NVARCHAR(200) DEFAULT '',
	SXZ NVARCHAR(200) DEFAULT '',
	SSY NVARCHAR(200) DEFAULT '',
	a1 INT DEFAULT 0,
	a2 INT DEFAULT 0,
	a3 INT DEFAULT 0,
	a4 INT DEFAULT 0,
	a6 INT DEFAULT 0,
	a7 INT DEFAULT 0,
	a8 INT DEFAULT 0,
	a9 INT DEFAULT 0,
	a10 INT DEFAULT 0,
	a11 INT DEFAULT 0,
	a12 INT DEFAULT 0,
	a13 INT DEFAULT 0,
	a14 INT DEFAULT 0,
	b1 INT DEFAULT 0,
	b2 INT DEFAULT 0,
	b3 INT DEFAULT 0,
	b4 INT DEFAULT 0,
	b5 INT DEFAULT 0,
	b6 INT DEFAULT 0,
	b7 INT DEFAULT 0,
	b8 INT DEFAULT 0,
	b9 INT DEFAULT 0,
	b10 INT DEFAULT 0,
	c1 INT DEFAULT 0,
	c2 INT DEFAULT 0,
	c3 INT DEFAULT 0,
	c4 INT DEFAULT 0,
	c6 INT DEFAULT 0,
	c7 INT DEFAULT 0,
	c8 INT DEFAULT 0,
	c9 INT DEFAULT 0,
	c10 INT DEFAULT 0,
	c11 INT DEFAULT 0,
	d1 INT DEFAULT 0,
	d3 INT DEFAULT 0,
	d4 INT DEFAULT 0,
	e1 INT DEFAULT 0,
	e2 INT DEFAULT 0,
	e3 INT DEFAULT 0,
	e4 INT DEFAULT 0,
	e5 INT DEFAULT 0,
	f1 INT DEFAULT 0,
	f2 INT DEFAULT 0,
	f3 INT DEFAULT 0,
	f4 INT DEFAULT 0,
	f5 INT DEFAULT 0,
	f6 INT DEFAULT 0,
	f7 INT DEFAULT 0,
	f8 INT DEFAULT 0,
	f9 INT DEFAULT 0,
	f10 INT DEFAULT 0,
	f11 INT DEFAULT 0,
	f12 INT DEFAULT 0,
	f13 INT DEFAULT 0,
	f14 INT DEFAULT 0,
	f15 INT DEFAULT 0,
	g1 INT DEFAULT 0,
	g4 INT DEFAULT 0,
	g5 INT DEFAULT 0,
	g6 INT DEFAULT 0,
	g7 INT DEFAULT 0,
	g8 INT DEFAULT 0,
	g9 INT DEFAULT 0,
	g11 INT DEFAULT 0,
	g12 INT DEFAULT 0,
	g13 INT DEFAULT 0,
	g14 INT DEFAULT 0,
	g15 INT DEFAULT 0,
	g16 INT DEFAULT 0,
	h8 INT DEFAULT 0
);

CREATE TABLE Melvovex_TalbeTra_LogLogin (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Ip NVARCHAR(50)
);

CREATE TABLE Melvovex_TalbeTra_LogDo (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Type NVARCHAR(50),
	Melvovex_TalbeTra_Department NVARCHAR(50),
	Melvovex_TalbeTra_Info NTEXT
);

-- The account that the login page names: every right at the highest level the code tests.
INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Sex, PassWord, RightCode, RoleCode, Melvovex_TalbeTra_Department, a1, a2, a3, a4, a6, a7, a8, a9, a10, a11, a12, a13, a14, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, c1, c2, c3, c4, c6, c7, c8, c9, c10, c11, d1, d3, d4, e1, e2, e3, e4, e5, f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, g1, g4, g5, g6, g7, g8, g9, g11, g12, g13, g14, g15, g16, h8)
VALUES ('admin', '男', '1234', '客户,人事,办公,采购,销售,仓管,财务,系统管理员', '管理员', '总经理室', 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 1);

-- issue5 begin
CREATE TABLE Melvovex_TalbeTra_ConfigType (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Ctype NVARCHAR(50)
);
CREATE TABLE Melvovex_TalbeTra_Config (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(100),
	Melvovex_TalbeTra_Ctype NVARCHAR(50),
	Melvovex_TalbeTra_Num FLOAT DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	DeleteFlag NVARCHAR(1) DEFAULT 'N'
);
CREATE TABLE Melvovex_TalbeTra_Company (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(100), Melvovex_TalbeTra_Director NVARCHAR(50), Melvovex_TalbeTra_BuildTime NVARCHAR(50),
	Melvovex_TalbeTra_Phone NVARCHAR(50), Melvovex_TalbeTra_Fax NVARCHAR(50), Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Postnum NVARCHAR(20), Melvovex_TalbeTra_URL NVARCHAR(200), Melvovex_TalbeTra_Linkman NVARCHAR(50),
	Melvovex_TalbeTra_Email NVARCHAR(100), Melvovex_TalbeTra_Info NTEXT, tip NTEXT, Melvovex_TalbeTra_Smtp NVARCHAR(100),
	Melvovex_TalbeTra_Manager NVARCHAR(100), Tax FLOAT DEFAULT 0, Melvovex_TalbeTra_SmtpPassword NVARCHAR(100)
);
CREATE TABLE Melvovex_TalbeTra_help (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_title NVARCHAR(200), Melvovex_TalbeTra_sname NVARCHAR(200), Melvovex_TalbeTra_Info NTEXT,
	DeleteFlag NVARCHAR(1) DEFAULT 'N'
);
CREATE TABLE InfopathConfig (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, name NVARCHAR(100),
	l1 NVARCHAR(50), l2 NVARCHAR(50), l3 NVARCHAR(50), l4 NVARCHAR(50), l5 NVARCHAR(50), l6 NVARCHAR(50),
	l7 NVARCHAR(50), l8 NVARCHAR(50), l9 NVARCHAR(50), l10 NVARCHAR(50), l11 NVARCHAR(50), l12 NVARCHAR(50)
);
CREATE TABLE infopath (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, pid INT,
	t1 NVARCHAR(200), t2 NVARCHAR(200), t3 NVARCHAR(200), t4 NVARCHAR(200), t5 NVARCHAR(200), t6 NVARCHAR(200),
	t7 NVARCHAR(200), t8 NVARCHAR(200), t9 NVARCHAR(200), t10 NVARCHAR(200), t11 NVARCHAR(200), t12 NVARCHAR(200),
	Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_Name NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME,
	DeleteFlag NVARCHAR(1) DEFAULT 'N'
);
CREATE TABLE Melvovex_TalbeTra_Note (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Name NTEXT, Melvovex_TalbeTra_Type NVARCHAR(50),
	Melvovex_TalbeTra_ObjectId NVARCHAR(50), Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Status NVARCHAR(50), DeleteFlag NVARCHAR(1) DEFAULT 'N'
);
CREATE TABLE Melvovex_TalbeTra_Url (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Name NVARCHAR(200), Melvovex_TalbeTra_URL NVARCHAR(300),
	Melvovex_TalbeTra_Type NVARCHAR(50), Melvovex_TalbeTra_ObjectId NVARCHAR(50), Melvovex_TalbeTra_Employee NVARCHAR(50),
	Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Status NVARCHAR(50), DeleteFlag NVARCHAR(1) DEFAULT 'N'
);
CREATE TABLE Melvovex_TalbeTra_BuyOrder (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_BuyOrderDetail (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_PriceReport (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_PriceReportDetail (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_Sale (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_SaleDetail (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_SaleProduct (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_SaleProductCancel (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_StoreProduct (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE Melvovex_TalbeTra_StoreProductCancel (Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT);
-- The help topics that the modules' help buttons open (help.aspx?id=N).
INSERT INTO Melvovex_TalbeTra_help (Melvovex_TalbeTra_Id, Melvovex_TalbeTra_title, Melvovex_TalbeTra_sname, Melvovex_TalbeTra_Info, DeleteFlag) VALUES
	(1, '帮助管理', '帮助管理', '帮助管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(2, '员工档案', '员工档案', '员工档案的帮助信息，可在帮助管理中编辑。', 'N'),
	(3, '客户权限', '客户权限', '客户权限的帮助信息，可在帮助管理中编辑。', 'N'),
	(4, '系统设置', '系统设置', '系统设置的帮助信息，可在帮助管理中编辑。', 'N'),
	(5, '系统配置', '系统配置', '系统配置的帮助信息，可在帮助管理中编辑。', 'N'),
	(7, '客户管理', '客户管理', '客户管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(8, '联系人', '联系人', '联系人的帮助信息，可在帮助管理中编辑。', 'N'),
	(9, '产品管理', '产品管理', '产品管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(10, '会议管理', '会议管理', '会议管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(11, '培训管理', '培训管理', '培训管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(12, '公告管理', '公告管理', '公告管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(13, '知识管理', '知识管理', '知识管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(14, '请假与外出', '请假与外出', '请假与外出的帮助信息，可在帮助管理中编辑。', 'N'),
	(16, '报销申请', '报销申请', '报销申请的帮助信息，可在帮助管理中编辑。', 'N'),
	(17, '部门任务', '部门任务', '部门任务的帮助信息，可在帮助管理中编辑。', 'N'),
	(18, '工作日志', '工作日志', '工作日志的帮助信息，可在帮助管理中编辑。', 'N'),
	(19, '员工奖惩', '员工奖惩', '员工奖惩的帮助信息，可在帮助管理中编辑。', 'N'),
	(20, '员工合同', '员工合同', '员工合同的帮助信息，可在帮助管理中编辑。', 'N'),
	(21, '沟通记录', '沟通记录', '沟通记录的帮助信息，可在帮助管理中编辑。', 'N'),
	(22, '客户服务', '客户服务', '客户服务的帮助信息，可在帮助管理中编辑。', 'N'),
	(23, '派工单', '派工单', '派工单的帮助信息，可在帮助管理中编辑。', 'N'),
	(24, '客户投诉', '客户投诉', '客户投诉的帮助信息，可在帮助管理中编辑。', 'N'),
	(25, '客户建议', '客户建议', '客户建议的帮助信息，可在帮助管理中编辑。', 'N'),
	(26, '合同管理', '合同管理', '合同管理的帮助信息，可在帮助管理中编辑。', 'N'),
	(27, '信息路径', '信息路径', '信息路径的帮助信息，可在帮助管理中编辑。', 'N');
-- The config types that the modules' drop-down lists read (Config entries are added in 系统配置).
INSERT INTO Melvovex_TalbeTra_ConfigType (Melvovex_TalbeTra_Ctype) VALUES ('产品类型'), ('物品类型'), ('绩效评定等级');
-- The company profile (one row: Config.aspx and Sendmail read the first one).
INSERT INTO Melvovex_TalbeTra_Company (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Email, Melvovex_TalbeTra_Smtp, Melvovex_TalbeTra_Manager, Tax) VALUES ('', '', '127.0.0.1', '', 0);
-- An info-path category (its print template is web/Documents/1.doc).
INSERT INTO InfopathConfig (Id, name, l1, l2, l3, l4, l5, l6, l7, l8, l9, l10, l11, l12) VALUES (1, '通讯录', '姓名', '单位', '电话', '手机', '电子邮件', '地址', '邮编', '职务', '生日', 'QQ', '网址', '其他');
-- issue5 end
