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
	h8 INT DEFAULT 0,
	h9 INT DEFAULT 0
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

-- Income: used by RalvoLix/Order.
CREATE TABLE Income (
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	amount DECIMAL(18,2) DEFAULT 0,
	num DECIMAL(18,2) DEFAULT 0,
	Taxrate DECIMAL(18,2) DEFAULT 0,
	TaxAmount DECIMAL(18,2) DEFAULT 0,
	backamount DECIMAL(18,2) DEFAULT 0,
	otheramount DECIMAL(18,2) DEFAULT 0,
	Benifit DECIMAL(18,2) DEFAULT 0
);

-- infopath: used by VelsaTor/Infopath.
CREATE TABLE infopath (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Time DATETIME,
	t1 NVARCHAR(100),
	t2 NVARCHAR(100),
	t3 NVARCHAR(100),
	t4 NVARCHAR(100),
	t5 NVARCHAR(100),
	t6 NVARCHAR(100),
	t7 NVARCHAR(100),
	t8 NVARCHAR(100),
	t9 NVARCHAR(100),
	t10 NVARCHAR(100),
	t11 NVARCHAR(100),
	t12 NVARCHAR(100),
	pid INT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- InfopathConfig: used by VelsaTor/Infopath.
CREATE TABLE InfopathConfig (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	name NVARCHAR(200),
	l1 NVARCHAR(100),
	l2 NVARCHAR(100),
	l3 NVARCHAR(100),
	l4 NVARCHAR(100),
	l5 NVARCHAR(100),
	l6 NVARCHAR(100),
	l7 NVARCHAR(100),
	l8 NVARCHAR(100),
	l9 NVARCHAR(100),
	l10 NVARCHAR(100),
	l11 NVARCHAR(100),
	l12 NVARCHAR(100)
);

-- Melvovex_TalbeTra_Action: used by CydaNex/include, VelsaTor/Crm, VelsaTor/Include, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Action (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_CoName NVARCHAR(100),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Way NVARCHAR(100),
	Melvovex_TalbeTra_FromTime DATETIME,
	Melvovex_TalbeTra_ToTime DATETIME,
	Melvovex_TalbeTra_Rate NVARCHAR(50),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	add_x INT,
	add_y INT,
	BeforeDay INT,
	BeforeHour INT,
	BeforeMinute INT,
	IsNotify NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Advise: used by VelsaTor/CL, VelsaTor/Crm, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Advise (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	add_x INT,
	IsAccept NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Bargain: used by CydaNex/include, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Bargain (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_subscribe NVARCHAR(100),
	Melvovex_TalbeTra_A NVARCHAR(100),
	Melvovex_TalbeTra_B NVARCHAR(100),
	Melvovex_TalbeTra_Aagent NVARCHAR(100),
	Melvovex_TalbeTra_Bagent NVARCHAR(100),
	Melvovex_TalbeTra_ASignDate DATETIME,
	Melvovex_TalbeTra_BSginDate DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	add_x DATETIME,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_BargainEm: used by CydaNex/Employee, CydaNex/include, VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_BargainEm (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_subscribe NVARCHAR(100),
	Melvovex_TalbeTra_A NVARCHAR(100),
	Melvovex_TalbeTra_B NVARCHAR(100),
	Melvovex_TalbeTra_Aagent NVARCHAR(100),
	Melvovex_TalbeTra_Bagent NVARCHAR(100),
	Melvovex_TalbeTra_ASignDate DATETIME,
	Melvovex_TalbeTra_BSginDate DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	add_x DATETIME,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_BuyOrder: used by RalvoLix/Order, VelsaTor/Config, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_BuyOrder (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_SEmployee NVARCHAR(100),
	Melvovex_TalbeTra_SDepartment NVARCHAR(100),
	Melvovex_TalbeTra_Storehouse NVARCHAR(100),
	Melvovex_TalbeTra_STime DATETIME,
	Melvovex_TalbeTra_SInfo NVARCHAR(500),
	Melvovex_TalbeTra_Oldid NVARCHAR(50),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_TranType NVARCHAR(100),
	Melvovex_TalbeTra_OEmployee NVARCHAR(100),
	Melvovex_TalbeTra_ODepartment NVARCHAR(100),
	Melvovex_TalbeTra_OTime DATETIME,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Number NVARCHAR(100),
	Melvovex_TalbeTra_OInfo NTEXT,
	IsBuyPre NCHAR(1) DEFAULT 'Y',
	IsOrderIn NCHAR(1) DEFAULT 'N',
	IsBuyOrder NCHAR(1) DEFAULT 'N',
	ShipName NVARCHAR(100),
	ShipPostalCode NVARCHAR(100),
	Checked NCHAR(1) DEFAULT 'N',
	checkman NVARCHAR(100),
	IsPublic INT DEFAULT 0,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_BuyOrderDetail: used by RalvoLix/Order, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_BuyOrderDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_FId NVARCHAR(50),
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_ThisAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_PayAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_UnAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_OInfo NTEXT,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Unit NVARCHAR(100),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_SInfo NVARCHAR(500),
	IsPay NCHAR(1) DEFAULT 'N',
	huoqi NVARCHAR(100),
	thisin DECIMAL(18,2) DEFAULT 0,
	IsInStorehouse NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_ChairTalk: used by CydaNex/Office, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_ChairTalk (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_JionMan NVARCHAR(500),
	Melvovex_TalbeTra_ChairMan NVARCHAR(100),
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_Pay DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Client: used by LansaTix/Crm, RalvoLix/Analyse, RalvoLix/Storehouse, VelsaTor/CL, VelsaTor/Crm, VelsaTor/Include, VelsaTor/Office, ZaldeMex/Tools.
CREATE TABLE Melvovex_TalbeTra_Client (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_ClinetType NVARCHAR(100),
	Melvovex_TalbeTra_Character NVARCHAR(100),
	Melvovex_TalbeTra_Vocation NVARCHAR(100),
	Melvovex_TalbeTra_Relation NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_FirstTime DATETIME,
	Melvovex_TalbeTra_LatelyTime DATETIME,
	Melvovex_TalbeTra_Country NVARCHAR(100),
	Melvovex_TalbeTra_Provine NVARCHAR(100),
	Melvovex_TalbeTra_Region NVARCHAR(100),
	Melvovex_TalbeTra_City NVARCHAR(100),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Fax NVARCHAR(100),
	Melvovex_TalbeTra_Email NVARCHAR(100),
	Melvovex_TalbeTra_URL NVARCHAR(200),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Postnum NVARCHAR(100),
	Melvovex_TalbeTra_Mproduct NVARCHAR(100),
	Melvovex_TalbeTra_Muser NVARCHAR(100),
	Melvovex_TalbeTra_Pdetp NVARCHAR(100),
	Melvovex_TalbeTra_Mdept NVARCHAR(100),
	Melvovex_TalbeTra_Corporation NVARCHAR(100),
	Melvovex_TalbeTra_Manager NVARCHAR(100),
	Melvovex_TalbeTra_Peoples INT,
	Melvovex_TalbeTra_Turnover DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_RegTime DATETIME,
	Melvovex_TalbeTra_Bank NVARCHAR(100),
	Melvovex_TalbeTra_BankAccount NVARCHAR(100),
	Melvovex_TalbeTra_Fstatus NVARCHAR(100),
	Melvovex_TalbeTra_Farea NVARCHAR(100),
	Melvovex_TalbeTra_Tax NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Recorder NVARCHAR(100),
	strA NVARCHAR(100),
	strB NVARCHAR(100),
	strC NVARCHAR(100),
	strD NVARCHAR(100),
	strE NVARCHAR(100),
	strF NVARCHAR(100),
	strG NVARCHAR(100),
	strH NVARCHAR(100),
	decA DECIMAL(18,2) DEFAULT 0,
	decB DECIMAL(18,2) DEFAULT 0,
	decC DECIMAL(18,2) DEFAULT 0,
	decD DECIMAL(18,2) DEFAULT 0,
	intA INT,
	intB INT,
	IsProvide BIT DEFAULT 0,
	IsCompany BIT DEFAULT 0,
	IsClient BIT DEFAULT 0,
	IsOther BIT DEFAULT 0,
	dateA NVARCHAR(100),
	dateB NVARCHAR(100),
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Communion: used by VelsaTor/CL, VelsaTor/Crm, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Communion (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_OId NVARCHAR(50),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Postnum NVARCHAR(100),
	Melvovex_TalbeTra_OTime DATETIME,
	Melvovex_TalbeTra_Address1 NVARCHAR(100),
	Melvovex_TalbeTra_Postnum1 NVARCHAR(100),
	Melvovex_TalbeTra_OTime1 NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Company: used by CydaNex/Config, VelsaTor/Tools.
CREATE TABLE Melvovex_TalbeTra_Company (
	Melvovex_TalbeTra_Email NVARCHAR(100),
	Melvovex_TalbeTra_SmtpPassword NVARCHAR(100),
	Melvovex_TalbeTra_Smtp NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Director NVARCHAR(100),
	Melvovex_TalbeTra_BuildTime DATETIME,
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Fax NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Postnum NVARCHAR(100),
	Melvovex_TalbeTra_URL NVARCHAR(200),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Manager NVARCHAR(100),
	tip NVARCHAR(100),
	Tax DECIMAL(18,2) DEFAULT 0
);

-- Melvovex_TalbeTra_Config: used by CydaNex/include, FenneLio/HR, MelriLor/Office, RalvoLix/Storehouse, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Config (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Ctype NVARCHAR(100),
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_ConfigType: used by CydaNex/include, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_ConfigType (
	Melvovex_TalbeTra_Ctype NVARCHAR(100)
);

-- Melvovex_TalbeTra_DepartMent: used by CydaNex/Department, CydaNex/Employee, VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_DepartMent (
	DepartmentCode INTEGER PRIMARY KEY AUTOINCREMENT,
	Name NVARCHAR(200),
	Manager NVARCHAR(100),
	Phone NVARCHAR(100),
	Fax NVARCHAR(100),
	Address NVARCHAR(200),
	Postnum NVARCHAR(100),
	Btime DATETIME,
	Info NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_DepartTask: used by CydaNex/include, VelsaTor/DepPlanEdit, VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_DepartTask (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_TO NVARCHAR(500),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Percent INT,
	Melvovex_TalbeTra_Problem NTEXT,
	Melvovex_TalbeTra_Info NTEXT,
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Field: used by VelsaTor/CL.
CREATE TABLE Melvovex_TalbeTra_Field (
	Atype NVARCHAR(100)
);

-- Melvovex_TalbeTra_File: used by CydaNex/Office, CydaNex/include.
CREATE TABLE Melvovex_TalbeTra_File (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Size INT,
	Melvovex_TalbeTra_ContentType NVARCHAR(100),
	Melvovex_TalbeTra_Ole IMAGE,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Help: used by VelsaTor/Help.
CREATE TABLE Melvovex_TalbeTra_Help (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Sname NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Image: used by CydaNex/Office, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Image (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_ContentType NVARCHAR(100),
	Melvovex_TalbeTra_Size INT,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Uploader NVARCHAR(100),
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Job: used by VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_Job (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	code NVARCHAR(100),
	name NVARCHAR(200),
	jobtype NVARCHAR(100),
	joblevel NVARCHAR(100),
	phone NVARCHAR(100),
	email NVARCHAR(100),
	mobile NVARCHAR(100),
	address NVARCHAR(200),
	homepage NVARCHAR(100),
	pingjia1 NVARCHAR(100),
	jobs NVARCHAR(100),
	goodat NVARCHAR(100),
	other NVARCHAR(100),
	sex NVARCHAR(100),
	age NVARCHAR(100),
	hukou NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Knowledge: used by CydaNex/Office, CydaNex/include, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Knowledge (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Leave: used by VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Leave (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_OKTime DATETIME,
	Melvovex_TalbeTra_OKMan NVARCHAR(100),
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Linkman: used by VelsaTor/CL, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Linkman (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Sex NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Dept NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Work NVARCHAR(100),
	Melvovex_TalbeTra_Postion NVARCHAR(100),
	Melvovex_TalbeTra_Tech NVARCHAR(100),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Mobile NVARCHAR(100),
	Melvovex_TalbeTra_Fax NVARCHAR(100),
	Melvovex_TalbeTra_Email NVARCHAR(100),
	Melvovex_TalbeTra_Birthday DATETIME,
	Melvovex_TalbeTra_Country NVARCHAR(100),
	Melvovex_TalbeTra_City NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Postnum NVARCHAR(100),
	Melvovex_TalbeTra_URL NVARCHAR(200),
	Melvovex_TalbeTra_Like NVARCHAR(100),
	Melvovex_TalbeTra_FirstTime DATETIME,
	Melvovex_TalbeTra_LatelyTime DATETIME,
	Melvovex_TalbeTra_Salary DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_NationPlace NVARCHAR(100),
	Melvovex_TalbeTra_Nation NVARCHAR(100),
	Melvovex_TalbeTra_Mate NVARCHAR(100),
	Melvovex_TalbeTra_ContactName NVARCHAR(100),
	Melvovex_TalbeTra_ContactPhone NVARCHAR(100),
	Melvovex_TalbeTra_Identity NVARCHAR(100),
	Melvovex_TalbeTra_Bank NVARCHAR(100),
	Melvovex_TalbeTra_ATM NVARCHAR(100),
	Melvovex_TalbeTra_ICQ NVARCHAR(100),
	Melvovex_TalbeTra_OICQ NVARCHAR(100),
	Melvovex_TalbeTra_MSN NVARCHAR(100),
	Melvovex_TalbeTra_LT NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Recorder NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsMailList NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsWeb NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Meeting: used by CydaNex/Office, CydaNex/include, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Meeting (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Chair NVARCHAR(100),
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_People NVARCHAR(500),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Message: used by CydaNex/Message, CydaNex/include, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Message (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_Status NVARCHAR(100),
	Melvovex_TalbeTra_To NVARCHAR(500),
	Melvovex_TalbeTra_From NVARCHAR(100),
	Melvovex_TalbeTra_Readtime DATETIME,
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Email NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT
);

-- Melvovex_TalbeTra_NeedReimb: used by VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_NeedReimb (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_OKTime DATETIME,
	Melvovex_TalbeTra_OKMan NVARCHAR(100),
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Note: used by CydaNex/Employee, CydaNex/Office, FenneLio/HR, RalvoLix/Order, RalvoLix/Storehouse, VelsaTor/CL, VelsaTor/Crm, VelsaTor/DepPlanEdit, VelsaTor/Infopath, VelsaTor/Office, VelsaTor/PlanEdit.
CREATE TABLE Melvovex_TalbeTra_Note (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_ObjectId NVARCHAR(50),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Status NVARCHAR(100),
	pihao NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Notes: used by CydaNex/include, VelsaTor/Include, VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_Notes (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	NotifyTime DATETIME,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Object: used by MelriLor/Office, VelsaTor/EmpEdit.
CREATE TABLE Melvovex_TalbeTra_Object (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Ser NVARCHAR(100),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_DepartMent NVARCHAR(100),
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_ObjectLog: used by MelriLor/Office.
CREATE TABLE Melvovex_TalbeTra_ObjectLog (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_ObjectId NVARCHAR(50),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_DepartMent NVARCHAR(100),
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_State NVARCHAR(100),
	Melvovex_TalbeTra_Rate NVARCHAR(50),
	Melvovex_TalbeTra_Info NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_OutSide: used by VelsaTor/Office.
CREATE TABLE Melvovex_TalbeTra_OutSide (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_OKTime DATETIME,
	Melvovex_TalbeTra_OKMan NVARCHAR(100),
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_PayPre: used by RalvoLix/Order.
CREATE TABLE Melvovex_TalbeTra_PayPre (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_PriceReport: used by RalvoLix/Order, VelsaTor/Config, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_PriceReport (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_PriceReportDetail: used by RalvoLix/Order, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_PriceReportDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_FId NVARCHAR(50),
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Unit NVARCHAR(100),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_MarketPrice DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_PId INT,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_AgentPrice DECIMAL(18,2) DEFAULT 0,
	psize NVARCHAR(100),
	packing NVARCHAR(100),
	price1 DECIMAL(18,2) DEFAULT 0,
	price2 DECIMAL(18,2) DEFAULT 0,
	price3 DECIMAL(18,2) DEFAULT 0,
	base1 NVARCHAR(100),
	base2 NVARCHAR(100),
	Huoqi NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Product: used by RalvoLix/Order, RalvoLix/Storehouse, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Product (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Sname NVARCHAR(100),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_Code NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Unit NVARCHAR(100),
	Melvovex_TalbeTra_From NVARCHAR(100),
	Melvovex_TalbeTra_St INT,
	Melvovex_TalbeTra_StTop INT,
	Melvovex_TalbeTra_StBottom INT,
	Melvovex_TalbeTra_CostPrice DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_MarketPrice DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_AgentPrice DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price1 DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price2 DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price3 DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Price4 DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_IsService NCHAR(1) DEFAULT 'N',
	band NVARCHAR(100),
	pihao NVARCHAR(100),
	ProviderID INT,
	CompanyID INT,
	pack NVARCHAR(100),
	minnum NVARCHAR(100),
	minpack NVARCHAR(100),
	csize NVARCHAR(100),
	Gw NVARCHAR(100),
	Str1 NVARCHAR(100),
	Imageurl NVARCHAR(100),
	BigImageurl NVARCHAR(100),
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_ProductInOut: used by RalvoLix/Order, VelsaTor/Storehouse.
CREATE TABLE Melvovex_TalbeTra_ProductInOut (
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	mID INT,
	num DECIMAL(18,2) DEFAULT 0,
	BoxNo NVARCHAR(100)
);

-- Melvovex_TalbeTra_Project: used by VelsaTor/Crm.
CREATE TABLE Melvovex_TalbeTra_Project (
	ProjectId INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Order NVARCHAR(100),
	add_x INT,
	SumCount DECIMAL(18,2) DEFAULT 0,
	StartTime DATETIME,
	EndTime DATETIME,
	Info NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Repine: used by VelsaTor/CL, VelsaTor/Crm, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Repine (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Reason NVARCHAR(500),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_ProductSer NVARCHAR(100),
	Melvovex_TalbeTra_BuyTime DATETIME,
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Rate NVARCHAR(50),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Way NVARCHAR(100),
	Melvovex_TalbeTra_FeedBack NTEXT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Sale: used by RalvoLix/Order, VelsaTor/Config, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Sale (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Oldid NVARCHAR(50),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_OEmployee NVARCHAR(100),
	Melvovex_TalbeTra_ODepartment NVARCHAR(100),
	Melvovex_TalbeTra_OTime DATETIME,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Number NVARCHAR(100),
	Melvovex_TalbeTra_OInfo NTEXT,
	Melvovex_TalbeTra_SEmployee NVARCHAR(100),
	Melvovex_TalbeTra_SDepartment NVARCHAR(100),
	Melvovex_TalbeTra_Storehouse NVARCHAR(100),
	Melvovex_TalbeTra_STime DATETIME,
	Melvovex_TalbeTra_OutType NVARCHAR(100),
	Melvovex_TalbeTra_TranType NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_SInfo NVARCHAR(500),
	IsPre NCHAR(1) DEFAULT 'Y',
	IsOut NCHAR(1) DEFAULT 'N',
	IsSale NCHAR(1) DEFAULT 'N',
	Checked NCHAR(1) DEFAULT 'N',
	checkman NVARCHAR(100),
	IsPublic INT DEFAULT 0,
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_SaleDetail: used by RalvoLix/Order, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_SaleDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_FId NVARCHAR(50),
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_PayAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_ThisAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_UnAmount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_OInfo NTEXT,
	Melvovex_TalbeTra_SInfo NVARCHAR(500),
	Melvovex_TalbeTra_Unit NVARCHAR(100),
	Melvovex_TalbeTra_Price DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	IsInStorehouse NCHAR(1) DEFAULT 'N',
	IsPay NCHAR(1) DEFAULT 'N',
	thisin DECIMAL(18,2) DEFAULT 0,
	huoqi NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_SaleProduct: used by RalvoLix/Order, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_SaleProduct (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_OId NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_TType NVARCHAR(100),
	Melvovex_TalbeTra_TNumber NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	DetailID INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_SaleProductCancel: used by RalvoLix/Order, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_SaleProductCancel (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_OId NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_TType NVARCHAR(100),
	Melvovex_TalbeTra_TNumber NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	DetailID INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Service: used by VelsaTor/CL, VelsaTor/Crm, VelsaTor/Include.
CREATE TABLE Melvovex_TalbeTra_Service (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_CoName NVARCHAR(100),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Way NVARCHAR(100),
	Melvovex_TalbeTra_Rate NVARCHAR(50),
	Melvovex_TalbeTra_FromTime DATETIME,
	Melvovex_TalbeTra_ToTime DATETIME,
	Melvovex_TalbeTra_Money DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Project NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_ShortBoard: used by CydaNex/Employee, VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_ShortBoard (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Title NVARCHAR(200),
	Melvovex_TalbeTra_Author NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_Rate NVARCHAR(50),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_IsCompany NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Storehouse: used by RalvoLix/Storehouse.
CREATE TABLE Melvovex_TalbeTra_Storehouse (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_Fax NVARCHAR(100),
	Melvovex_TalbeTra_Address NVARCHAR(200),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_StoreProduct: used by RalvoLix/Order, RalvoLix/Storehouse, VelsaTor/Config, VelsaTor/Storehouse.
CREATE TABLE Melvovex_TalbeTra_StoreProduct (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_Storehouse NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Storehouseid INT,
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_OId NVARCHAR(50),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	BuyOrderDetailID INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_StoreProductCancel: used by RalvoLix/Storehouse, VelsaTor/Config.
CREATE TABLE Melvovex_TalbeTra_StoreProductCancel (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Num DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Productid INT,
	Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_Storehouse NVARCHAR(100),
	Melvovex_TalbeTra_Class NVARCHAR(100),
	Melvovex_TalbeTra_Storehouseid INT,
	Melvovex_TalbeTra_Amount DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Id NVARCHAR(50),
	Melvovex_TalbeTra_OId NVARCHAR(50),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Clientid INT,
	BuyOrderDetailID INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Task: used by CydaNex/Employee, CydaNex/include, VelsaTor/Human, VelsaTor/Include, VelsaTor/Plan, VelsaTor/PlanEdit.
CREATE TABLE Melvovex_TalbeTra_Task (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_To NVARCHAR(500),
	Melvovex_TalbeTra_From NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Value NVARCHAR(100),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Prior NVARCHAR(100),
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Percent INT,
	Melvovex_TalbeTra_Problem NTEXT,
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_WriteTime DATETIME,
	Melvovex_TalbeTra_IsChecked NCHAR(1) DEFAULT 'N',
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_Url: used by CydaNex/Employee, CydaNex/Message, CydaNex/Office, FenneLio/HR, MelriLor/Office, PROJECT/UserControls, RalvoLix/Order, RalvoLix/Storehouse, VelsaTor/CL, VelsaTor/Crm, VelsaTor/DepPlanEdit, VelsaTor/EmpEdit, VelsaTor/Human, VelsaTor/Infopath, VelsaTor/Office, VelsaTor/PlanEdit.
CREATE TABLE Melvovex_TalbeTra_Url (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_ObjectId NVARCHAR(50),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_URL NVARCHAR(200),
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Status NVARCHAR(100),
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_WorkForm: used by VelsaTor/CL, VelsaTor/Crm.
CREATE TABLE Melvovex_TalbeTra_WorkForm (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_MoneyInfo NVARCHAR(500),
	Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Reason NVARCHAR(500),
	Melvovex_TalbeTra_Type NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Way NVARCHAR(100),
	Melvovex_TalbeTra_Phone NVARCHAR(100),
	Melvovex_TalbeTra_PerTime NVARCHAR(100),
	Melvovex_TalbeTra_StartTime DATETIME,
	Melvovex_TalbeTra_EndTime DATETIME,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_ProductSer NVARCHAR(100),
	Melvovex_TalbeTra_BuyTime DATETIME,
	Melvovex_TalbeTra_ProductInfo NVARCHAR(500),
	Melvovex_TalbeTra_Money DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_FeedBack NTEXT,
	Melvovex_TalbeTra_Time DATETIME,
	add_x INT,
	Isback NCHAR(1) DEFAULT 'N',
	IsComplete NCHAR(1) DEFAULT 'N',
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- Melvovex_TalbeTra_WorkLogs: used by CydaNex/Employee, CydaNex/include, VelsaTor/Human.
CREATE TABLE Melvovex_TalbeTra_WorkLogs (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Department NVARCHAR(100),
	Melvovex_TalbeTra_Name NVARCHAR(200),
	Melvovex_TalbeTra_Time DATETIME,
	Melvovex_TalbeTra_CoName NVARCHAR(100),
	Melvovex_TalbeTra_Result NVARCHAR(500),
	Melvovex_TalbeTra_Way NVARCHAR(100),
	Melvovex_TalbeTra_From NVARCHAR(100),
	Melvovex_TalbeTra_FromTime DATETIME,
	Melvovex_TalbeTra_To NVARCHAR(500),
	Melvovex_TalbeTra_ToTime DATETIME,
	Melvovex_TalbeTra_Client NVARCHAR(100),
	Melvovex_TalbeTra_Linkman NVARCHAR(100),
	Melvovex_TalbeTra_Money DECIMAL(18,2) DEFAULT 0,
	Melvovex_TalbeTra_Info NTEXT,
	add_x INT,
	Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N',
	DeleteFlag NCHAR(1) DEFAULT 'N'
);

-- StarHR_Pay: used by FenneLio/HR.
CREATE TABLE StarHR_Pay (
	StarHR_id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	StarHR_year NVARCHAR(20),
	StarHR_month NVARCHAR(20),
	StarHR_week NVARCHAR(20),
	StarHR_writeman NVARCHAR(100),
	StarHR_time DATETIME,
	StarHR_base DECIMAL(18,2) DEFAULT 0,
	StarHR_bonus DECIMAL(18,2) DEFAULT 0,
	StarHR_plus1 DECIMAL(18,2) DEFAULT 0,
	StarHR_plus2 DECIMAL(18,2) DEFAULT 0,
	StarHR_plus3 DECIMAL(18,2) DEFAULT 0,
	StarHR_plus4 DECIMAL(18,2) DEFAULT 0,
	StarHR_reduce1 DECIMAL(18,2) DEFAULT 0,
	StarHR_reduce2 DECIMAL(18,2) DEFAULT 0,
	StarHR_reduce3 DECIMAL(18,2) DEFAULT 0,
	StarHR_reduce4 DECIMAL(18,2) DEFAULT 0,
	StarHR_real DECIMAL(18,2) DEFAULT 0,
	StarHR_fromtime DATETIME,
	StarHR_totime DATETIME,
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- StarHR_PayType: used by FenneLio/HR.
CREATE TABLE StarHR_PayType (
	StarHR_plus1 NVARCHAR(100),
	StarHR_plus2 NVARCHAR(100),
	StarHR_plus3 NVARCHAR(100),
	StarHR_plus4 NVARCHAR(100),
	StarHR_plus5 NVARCHAR(100),
	StarHR_plus6 NVARCHAR(100),
	StarHR_plus7 NVARCHAR(100),
	StarHR_plus8 NVARCHAR(100),
	StarHR_plus9 NVARCHAR(100),
	StarHR_reduce1 NVARCHAR(100),
	StarHR_reduce2 NVARCHAR(100),
	StarHR_reduce3 NVARCHAR(100),
	StarHR_reduce4 NVARCHAR(100),
	StarHR_reduce5 NVARCHAR(100),
	StarHR_reduce6 NVARCHAR(100),
	StarHR_reduce7 NVARCHAR(100),
	StarHR_reduce8 NVARCHAR(100),
	StarHR_reduce9 NVARCHAR(100)
);

-- StarHR_Porf: used by FenneLio/HR.
CREATE TABLE StarHR_Porf (
	StarHR_id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Employee NVARCHAR(100),
	StarHR_year NVARCHAR(20),
	StarHR_month NVARCHAR(20),
	StarHR_week NVARCHAR(20),
	StarHR_writeman NVARCHAR(100),
	StarHR_main NVARCHAR(500),
	StarHR_ex1 NVARCHAR(500),
	StarHR_time DATETIME,
	StarHR_rate NVARCHAR(50),
	StarHR_mainrate NVARCHAR(50),
	StarHR_ex1rate NVARCHAR(50),
	StarHR_ex2 NVARCHAR(500),
	StarHR_ex2rate NVARCHAR(50),
	StarHR_ex3 NVARCHAR(500),
	StarHR_ex3rate NVARCHAR(50),
	StarHR_ex4 NVARCHAR(500),
	StarHR_ex4rate NVARCHAR(50),
	StarHR_good NTEXT,
	StarHR_bad NTEXT,
	StarHR_fromtime DATETIME,
	StarHR_totime DATETIME,
	DeleteFlag NCHAR(1) DEFAULT 'N',
	Locked NCHAR(1) DEFAULT 'N'
);

-- StarHR_ProfType: used by FenneLio/HR.
CREATE TABLE StarHR_ProfType (
	StarHR_ex1 NVARCHAR(100),
	StarHR_ex2 NVARCHAR(100),
	StarHR_ex3 NVARCHAR(100),
	StarHR_ex4 NVARCHAR(100),
	StarHR_ex5 NVARCHAR(100),
	StarHR_ex6 NVARCHAR(100)
);

-- The account that the login page names: every right at the highest level the code tests.
INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Sex, PassWord, RightCode, RoleCode, Melvovex_TalbeTra_Department, a1, a2, a3, a4, a6, a7, a8, a9, a10, a11, a12, a13, a14, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, c1, c2, c3, c4, c6, c7, c8, c9, c10, c11, d1, d3, d4, e1, e2, e3, e4, e5, f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, g1, g4, g5, g6, g7, g8, g9, g11, g12, g13, g14, g15, g16, h8)
VALUES ('admin', '男', '1234', '客户,人事,办公,采购,销售,仓管,财务,系统管理员', '管理员', '总经理室', 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 1);

-- issue10 begin
-- Row sources of the printed documents (Aspose mail merge regions Orders, OrderDetails, OrderTotals).
CREATE VIEW buy AS SELECT Melvovex_TalbeTra_Id, Melvovex_TalbeTra_Oldid AS OldId, Melvovex_TalbeTra_Client AS Client, Melvovex_TalbeTra_Employee AS Employee,
	Melvovex_TalbeTra_Department AS Department, Melvovex_TalbeTra_Time AS OrderTime, Melvovex_TalbeTra_Info AS Info, ShipPostalCode, checkman AS CheckMan,
	Melvovex_TalbeTra_Storehouse AS Storehouse, Melvovex_TalbeTra_SEmployee AS StoreEmployee, Melvovex_TalbeTra_STime AS StoreTime, Melvovex_TalbeTra_SInfo AS StoreInfo,
	Melvovex_TalbeTra_OEmployee AS PayEmployee, Melvovex_TalbeTra_OTime AS PayTime, Melvovex_TalbeTra_Type AS PayType, Melvovex_TalbeTra_Number AS PayNumber, Melvovex_TalbeTra_OInfo AS PayInfo
	FROM Melvovex_TalbeTra_BuyOrder WHERE DeleteFlag='N';
CREATE VIEW buyDetails AS SELECT Melvovex_TalbeTra_FId AS Melvovex_TalbeTra_ID, Melvovex_TalbeTra_Id AS LineId, Melvovex_TalbeTra_Product AS Product, Melvovex_TalbeTra_Spec AS Spec,
	Melvovex_TalbeTra_Unit AS Unit, Melvovex_TalbeTra_Num AS Num, Melvovex_TalbeTra_Price AS Price, Melvovex_TalbeTra_Amount AS Amount, Melvovex_TalbeTra_PayAmount AS PayAmount,
	Melvovex_TalbeTra_UnAmount AS UnAmount, thisin AS InNum, huoqi AS Huoqi, Melvovex_TalbeTra_Info AS LineInfo
	FROM Melvovex_TalbeTra_BuyOrderDetail WHERE DeleteFlag='N';
CREATE VIEW buyTotals AS SELECT Melvovex_TalbeTra_FId AS Melvovex_TalbeTra_id, COUNT(*) AS LineCount, SUM(Melvovex_TalbeTra_Num) AS TotalNum, SUM(Melvovex_TalbeTra_Amount) AS TotalAmount,
	SUM(Melvovex_TalbeTra_PayAmount) AS TotalPay, SUM(Melvovex_TalbeTra_UnAmount) AS TotalUnpay, SUM(thisin) AS TotalIn
	FROM Melvovex_TalbeTra_BuyOrderDetail WHERE DeleteFlag='N' GROUP BY Melvovex_TalbeTra_FId;
CREATE VIEW Orders AS SELECT Melvovex_TalbeTra_Id, Melvovex_TalbeTra_Oldid AS OldId, Melvovex_TalbeTra_Client AS Client, Melvovex_TalbeTra_Employee AS Employee,
	Melvovex_TalbeTra_Department AS Department, Melvovex_TalbeTra_Time AS OrderTime, Melvovex_TalbeTra_Info AS Info, checkman AS CheckMan,
	Melvovex_TalbeTra_Storehouse AS Storehouse, Melvovex_TalbeTra_SEmployee AS StoreEmployee, Melvovex_TalbeTra_STime AS StoreTime, Melvovex_TalbeTra_SInfo AS StoreInfo,
	Melvovex_TalbeTra_OutType AS OutType, Melvovex_TalbeTra_TranType AS TranType, Melvovex_TalbeTra_Address AS Address,
	Melvovex_TalbeTra_OEmployee AS PayEmployee, Melvovex_TalbeTra_OTime AS PayTime, Melvovex_TalbeTra_Type AS PayType, Melvovex_TalbeTra_Number AS PayNumber, Melvovex_TalbeTra_OInfo AS PayInfo
	FROM Melvovex_TalbeTra_Sale WHERE DeleteFlag='N';
CREATE VIEW OrderDetails AS SELECT Melvovex_TalbeTra_FId AS Melvovex_TalbeTra_ID, Melvovex_TalbeTra_Id AS LineId, Melvovex_TalbeTra_Product AS Product, Melvovex_TalbeTra_Spec AS Spec,
	Melvovex_TalbeTra_Unit AS Unit, Melvovex_TalbeTra_Num AS Num, Melvovex_TalbeTra_Price AS Price, Melvovex_TalbeTra_Amount AS Amount, Melvovex_TalbeTra_PayAmount AS PayAmount,
	Melvovex_TalbeTra_UnAmount AS UnAmount, thisin AS OutNum, huoqi AS Huoqi, Melvovex_TalbeTra_Info AS LineInfo
	FROM Melvovex_TalbeTra_SaleDetail WHERE DeleteFlag='N';
CREATE VIEW OrderTotals AS SELECT Melvovex_TalbeTra_FId AS Melvovex_TalbeTra_id, COUNT(*) AS LineCount, SUM(Melvovex_TalbeTra_Num) AS TotalNum, SUM(Melvovex_TalbeTra_Amount) AS TotalAmount,
	SUM(Melvovex_TalbeTra_PayAmount) AS TotalPay, SUM(Melvovex_TalbeTra_UnAmount) AS TotalUnpay, SUM(thisin) AS TotalOut
	FROM Melvovex_TalbeTra_SaleDetail WHERE DeleteFlag='N' GROUP BY Melvovex_TalbeTra_FId;
CREATE VIEW Price AS SELECT Melvovex_TalbeTra_Id, Melvovex_TalbeTra_Client AS Client, Melvovex_TalbeTra_Employee AS Employee, Melvovex_TalbeTra_Department AS Department,
	Melvovex_TalbeTra_Time AS OrderTime, Melvovex_TalbeTra_Info AS Info
	FROM Melvovex_TalbeTra_PriceReport WHERE DeleteFlag='N';
CREATE VIEW PriceDetails AS SELECT Melvovex_TalbeTra_FId AS Melvovex_TalbeTra_ID, Melvovex_TalbeTra_Id AS LineId, Melvovex_TalbeTra_Product AS Product, Melvovex_TalbeTra_Spec AS Spec,
	Melvovex_TalbeTra_Unit AS Unit, Melvovex_TalbeTra_MarketPrice AS MarketPrice, Melvovex_TalbeTra_AgentPrice AS AgentPrice, psize AS PSize, packing AS Packing,
	price1 AS Price1, price2 AS Price2, price3 AS Price3, base1 AS Base1, base2 AS Base2, Huoqi, Melvovex_TalbeTra_Info AS LineInfo
	FROM Melvovex_TalbeTra_PriceReportDetail WHERE DeleteFlag='N';
-- issue10 end
-- issue4 begin
-- A first work task for admin, from the day the database is made to a week later: the welcome
-- dashboard's task calendar and the alerts bar (新工作任务) show it.
INSERT INTO Melvovex_TalbeTra_Task (Melvovex_TalbeTra_To, Melvovex_TalbeTra_From, Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Prior, Melvovex_TalbeTra_StartTime, Melvovex_TalbeTra_EndTime, Melvovex_TalbeTra_Percent, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsChecked, Melvovex_TalbeTra_IsPublic, DeleteFlag)
VALUES ('admin', 'admin', '熟悉系统：设置部门、员工与权限', datetime('now', 'localtime'), '一般', date('now', 'localtime') || ' 09:00:00', date('now', 'localtime', '+7 days') || ' 18:00:00', 0, '登录后先在人事模块建立部门与员工，再为员工分配权限。', 'N', 'N', 'N');
-- issue4 end
-- issue7 begin
-- Office assets: the type list of Things (Config rows of Ctype 物品类型).
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('办公设备', '物品类型');
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('办公用品', '物品类型');
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('家具', '物品类型');
-- Stored files: nothing in the program writes files; one seed row to list, show and download.
INSERT INTO Melvovex_TalbeTra_File (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Size, Melvovex_TalbeTra_ContentType, Melvovex_TalbeTra_Ole, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_IsPublic)
VALUES ('readme.txt', 12, 'text/plain', CAST('Hello files.' AS BLOB), '总经理室', 'Y');
-- issue7 end
-- issue8 begin
-- The one setup row each of SalarySetup/SalaryEdit and PerfSetup/PerformEdit reads and updates.
INSERT INTO StarHR_PayType (StarHR_plus1, StarHR_plus2, StarHR_plus3, StarHR_plus4, StarHR_plus5, StarHR_plus6, StarHR_plus7, StarHR_plus8, StarHR_plus9, StarHR_reduce1, StarHR_reduce2, StarHR_reduce3, StarHR_reduce4, StarHR_reduce5, StarHR_reduce6, StarHR_reduce7, StarHR_reduce8, StarHR_reduce9)
VALUES ('岗位津贴', '加班费', '交通补贴', '餐费补贴', '', '', '', '', '', '养老保险', '医疗保险', '住房公积金', '个人所得税', '', '', '', '', '');
INSERT INTO StarHR_ProfType (StarHR_ex1, StarHR_ex2, StarHR_ex3, StarHR_ex4, StarHR_ex5, StarHR_ex6) VALUES ('工作态度', '团队合作', '出勤', '学习能力', '', '');
-- The grades a performance rating chooses from (Perform, PerformEdit).
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('优秀', '绩效评定等级');
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('良好', '绩效评定等级');
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('合格', '绩效评定等级');
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('不合格', '绩效评定等级');
-- issue8 end

-- issue9 begin
-- the product types that the catalogue (Storehouse/Product.aspx) lists on its left
INSERT INTO Melvovex_TalbeTra_Config (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Ctype) VALUES ('原材料', '产品类型'), ('成品', '产品类型');
-- issue9 end

-- issue5 begin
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
