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

-- issue10 begin
-- issue10 provisional (until the full schema lands) begin
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_BuyOrder (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Oldid NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0,
	Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Info NTEXT,
	ShipName NVARCHAR(100), Melvovex_TalbeTra_TranType NVARCHAR(100), ShipPostalCode NVARCHAR(100),
	Melvovex_TalbeTra_SEmployee NVARCHAR(50), Melvovex_TalbeTra_SDepartment NVARCHAR(50), Melvovex_TalbeTra_Storehouse NVARCHAR(100), Melvovex_TalbeTra_Storehouseid INT DEFAULT 0, Melvovex_TalbeTra_STime DATETIME, Melvovex_TalbeTra_SInfo NTEXT,
	Melvovex_TalbeTra_OEmployee NVARCHAR(50), Melvovex_TalbeTra_ODepartment NVARCHAR(50), Melvovex_TalbeTra_OTime DATETIME, Melvovex_TalbeTra_OInfo NTEXT, Melvovex_TalbeTra_Type NVARCHAR(50), Melvovex_TalbeTra_Number NVARCHAR(50),
	DeleteFlag NCHAR(1) DEFAULT 'N', Checked NCHAR(1) DEFAULT 'N', checkman NVARCHAR(50), IsPublic INT DEFAULT 0,
	IsBuyPre NCHAR(1) DEFAULT 'Y', IsOrderIn NCHAR(1) DEFAULT 'N', IsBuyOrder NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_BuyOrderDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_FId NVARCHAR(50), Melvovex_TalbeTra_Product NVARCHAR(100), Melvovex_TalbeTra_Productid INT DEFAULT 0,
	Melvovex_TalbeTra_Num DECIMAL DEFAULT 0, Melvovex_TalbeTra_Price DECIMAL DEFAULT 0, Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0, Melvovex_TalbeTra_PayAmount DECIMAL DEFAULT 0, Melvovex_TalbeTra_UnAmount DECIMAL DEFAULT 0, Melvovex_TalbeTra_ThisAmount DECIMAL DEFAULT 0,
	Melvovex_TalbeTra_Unit NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100), huoqi NVARCHAR(50), thisin DECIMAL DEFAULT 0, Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_SInfo NTEXT, Melvovex_TalbeTra_OInfo NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N', IsPay NCHAR(1) DEFAULT 'N', IsInStorehouse NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_Sale (
	id INTEGER PRIMARY KEY AUTOINCREMENT,
	Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Oldid NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0,
	Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Info NTEXT,
	Melvovex_TalbeTra_SEmployee NVARCHAR(50), Melvovex_TalbeTra_SDepartment NVARCHAR(50), Melvovex_TalbeTra_Storehouse NVARCHAR(100), Melvovex_TalbeTra_Storehouseid INT DEFAULT 0, Melvovex_TalbeTra_STime DATETIME, Melvovex_TalbeTra_SInfo NTEXT,
	Melvovex_TalbeTra_OutType NVARCHAR(50), Melvovex_TalbeTra_TranType NVARCHAR(50), Melvovex_TalbeTra_Address NVARCHAR(200),
	Melvovex_TalbeTra_OEmployee NVARCHAR(50), Melvovex_TalbeTra_ODepartment NVARCHAR(50), Melvovex_TalbeTra_OTime DATETIME, Melvovex_TalbeTra_OInfo NTEXT, Melvovex_TalbeTra_Type NVARCHAR(50), Melvovex_TalbeTra_Number NVARCHAR(50),
	DeleteFlag NCHAR(1) DEFAULT 'N', Checked NCHAR(1) DEFAULT 'N', checkman NVARCHAR(50), IsPublic INT DEFAULT 0,
	IsPre NCHAR(1) DEFAULT 'Y', IsOut NCHAR(1) DEFAULT 'N', IsSale NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_SaleDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_FId NVARCHAR(50), Melvovex_TalbeTra_Product NVARCHAR(100), Melvovex_TalbeTra_Productid INT DEFAULT 0,
	Melvovex_TalbeTra_Num DECIMAL DEFAULT 0, Melvovex_TalbeTra_Price DECIMAL DEFAULT 0, Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0, Melvovex_TalbeTra_PayAmount DECIMAL DEFAULT 0, Melvovex_TalbeTra_UnAmount DECIMAL DEFAULT 0, Melvovex_TalbeTra_ThisAmount DECIMAL DEFAULT 0,
	Melvovex_TalbeTra_Unit NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100), huoqi NVARCHAR(50), thisin DECIMAL DEFAULT 0, Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_SInfo NTEXT, Melvovex_TalbeTra_OInfo NTEXT,
	DeleteFlag NCHAR(1) DEFAULT 'N', IsPay NCHAR(1) DEFAULT 'N', IsInStorehouse NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_SaleProduct (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, DetailID INT, Melvovex_TalbeTra_Productid INT, Melvovex_TalbeTra_Product NVARCHAR(100), Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_OId NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Num DECIMAL DEFAULT 0, Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0, Melvovex_TalbeTra_Type NVARCHAR(10), Melvovex_TalbeTra_Class NVARCHAR(50),
	Melvovex_TalbeTra_TType NVARCHAR(50), Melvovex_TalbeTra_TNumber NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0, Melvovex_TalbeTra_Employee NVARCHAR(50),
	Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_IsPublic NCHAR(1), DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_SaleProductCancel (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, DetailID INT, Melvovex_TalbeTra_Productid INT, Melvovex_TalbeTra_Product NVARCHAR(100), Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100),
	Melvovex_TalbeTra_OId NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Num DECIMAL DEFAULT 0, Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0, Melvovex_TalbeTra_Type NVARCHAR(10), Melvovex_TalbeTra_Class NVARCHAR(50),
	Melvovex_TalbeTra_TType NVARCHAR(50), Melvovex_TalbeTra_TNumber NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0, Melvovex_TalbeTra_Employee NVARCHAR(50),
	Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_IsPublic NCHAR(1), DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_StoreProduct (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, BuyOrderDetailID INT, Melvovex_TalbeTra_Storehouseid INT, Melvovex_TalbeTra_Storehouse NVARCHAR(100), Melvovex_TalbeTra_Productid INT, Melvovex_TalbeTra_Product NVARCHAR(100),
	Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100), Melvovex_TalbeTra_OId NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Num DECIMAL DEFAULT 0, Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0,
	Melvovex_TalbeTra_Type NVARCHAR(10), Melvovex_TalbeTra_Class NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0, Melvovex_TalbeTra_Employee NVARCHAR(50),
	Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_IsPublic NCHAR(1), DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_ProductInOut (
	Id INTEGER PRIMARY KEY AUTOINCREMENT, mID INT, Melvovex_TalbeTra_Product NVARCHAR(200), Melvovex_TalbeTra_Id NVARCHAR(50), num DECIMAL DEFAULT 0, Melvovex_TalbeTra_employee NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, BoxNo NVARCHAR(50));
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_Note (
	id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Name NTEXT, Melvovex_TalbeTra_Type NVARCHAR(50), Melvovex_TalbeTra_ObjectId NVARCHAR(50), Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Status NVARCHAR(50), DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_Url (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Name NVARCHAR(200), Melvovex_TalbeTra_URL NVARCHAR(300), Melvovex_TalbeTra_Type NVARCHAR(50), Melvovex_TalbeTra_ObjectId NVARCHAR(50), Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Status NVARCHAR(50), DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_PriceReport (
	id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Id NVARCHAR(50), Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Clientid INT DEFAULT 0, Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Info NTEXT, Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_IsPublic NCHAR(1) DEFAULT 'N', DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_PriceReportDetail (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_FId NVARCHAR(50), Melvovex_TalbeTra_Product NVARCHAR(100), Melvovex_TalbeTra_Unit NVARCHAR(50), Melvovex_TalbeTra_Spec NVARCHAR(100), Melvovex_TalbeTra_MarketPrice DECIMAL DEFAULT 0, Melvovex_TalbeTra_AgentPrice DECIMAL DEFAULT 0, Melvovex_TalbeTra_PId INT DEFAULT 0,
	psize NVARCHAR(50), packing NVARCHAR(50), price1 DECIMAL, price2 DECIMAL, price3 DECIMAL, base1 NVARCHAR(50), base2 NVARCHAR(50), Huoqi NVARCHAR(50), Melvovex_TalbeTra_Info NTEXT, DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_PayPre (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Client NVARCHAR(100), Melvovex_TalbeTra_Amount DECIMAL DEFAULT 0, Melvovex_TalbeTra_Time DATETIME, Melvovex_TalbeTra_Employee NVARCHAR(50), Melvovex_TalbeTra_Class NVARCHAR(50), Melvovex_TalbeTra_Department NVARCHAR(50), Melvovex_TalbeTra_Info NTEXT, DeleteFlag NCHAR(1) DEFAULT 'N');
CREATE TABLE IF NOT EXISTS Income (
	id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Id NVARCHAR(50), amount DECIMAL DEFAULT 0, num DECIMAL DEFAULT 0, Taxrate DECIMAL DEFAULT 0, TaxAmount DECIMAL DEFAULT 0, backamount DECIMAL DEFAULT 0, otheramount DECIMAL DEFAULT 0, Benifit DECIMAL DEFAULT 0, Melvovex_TalbeTra_Time DATETIME);
CREATE TABLE IF NOT EXISTS Melvovex_TalbeTra_Product (
	Melvovex_TalbeTra_Id INTEGER PRIMARY KEY AUTOINCREMENT, Melvovex_TalbeTra_Name NVARCHAR(100), Melvovex_TalbeTra_Spec NVARCHAR(100), Melvovex_TalbeTra_Unit NVARCHAR(50), Melvovex_TalbeTra_CostPrice DECIMAL DEFAULT 0, Melvovex_TalbeTra_MarketPrice DECIMAL DEFAULT 0, Melvovex_TalbeTra_AgentPrice DECIMAL DEFAULT 0, DeleteFlag NCHAR(1) DEFAULT 'N');
-- issue10 provisional end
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
