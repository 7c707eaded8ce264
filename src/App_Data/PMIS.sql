-- PMIS database schema (T-SQL, as run on SQL Server). start.sh and the tests load it into a new database.

-- Users and logs
CREATE TABLE [dbo].[Users] (
    [User_Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [User_Name] NVARCHAR(50) NOT NULL,
    [Pass] NVARCHAR(50) NULL,
    [F_Name] NVARCHAR(50) NULL,
    [L_Name] NVARCHAR(50) NULL,
    [Department] INT NOT NULL,
    [AccLvl] INT NOT NULL,
    [Reg_Date] NVARCHAR(20) NULL,
    [CBS_Mng] INT NOT NULL,
    [WBS_Mng] INT NOT NULL,
    [Statements_Mng] INT NOT NULL,
    [EQ_Mng] INT NOT NULL,
    [HR_Mng] INT NOT NULL,
    [Contracts_Mng] INT NOT NULL,
    [Progress_Mng] INT NOT NULL,
    [Financial_Mng] INT NOT NULL,
    [User_Mng] INT NOT NULL,
    [DashBoard_Mng] INT NOT NULL,
    [TarazJari_Mng] INT NOT NULL,
    [Setting_Mng] INT NOT NULL,
    [DailyReport_Mng] INT NOT NULL,
    [ExtraOptionAccess] NVARCHAR(50) NULL,
    [VirtualTour_Mng] INT NOT NULL
)
GO
CREATE TABLE [dbo].[Logs] (
    [Code] BIGINT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [User_Name] NVARCHAR(50) NULL,
    [TDate] NVARCHAR(20) NOT NULL,
    [LPart] INT NOT NULL,
    [LActvt] INT NOT NULL,
    [LogStr] NVARCHAR(200) NULL
)
GO
-- The first user, who holds every access (README: admin / admin).
INSERT INTO [dbo].[Users] VALUES (N'1', N'admin', N'admin', N'مدیر', N'سیستم', 0, 0, N'0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, N'0', 0)
GO

-- Trial balances and imports
CREATE TABLE [dbo].[TarazJari] (
    [TDate] NVARCHAR(20) NOT NULL,
    [EDate] NVARCHAR(20) NOT NULL,
    [User_Code] NVARCHAR(50) NULL,
    [MCode] NVARCHAR(50) NOT NULL,
    [MTitle] NVARCHAR(200) NULL,
    [Mande_Bedehkar] DECIMAL(18,2) NULL,
    [Mande_Bestankar] DECIMAL(18,2) NULL
)
GO
CREATE TABLE [dbo].[TarazMabna] (
    [MCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [MTitle] NVARCHAR(200) NULL
)
GO
CREATE TABLE [dbo].[Debt_Items] (
    [MCode] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [MTitle] NVARCHAR(200) NULL
)
GO
CREATE TABLE [dbo].[Debts] (
    [Code] NVARCHAR(50) NOT NULL,
    [TDate] NVARCHAR(20) NOT NULL,
    [MCode] NVARCHAR(50) NULL,
    [Cost] DECIMAL(18,2) NULL
)
GO
CREATE TABLE [dbo].[PeymanDarJaryan] (
    [MCode] NVARCHAR(50) NOT NULL,
    [TDate] INT NOT NULL
)
GO
CREATE TABLE [dbo].[CostRepItems] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [RepTitle] NVARCHAR(200) NULL,
    [RepItems] NVARCHAR(MAX) NULL
)
GO

-- Finance
CREATE TABLE [dbo].[Financial_Resources] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [TDate] NVARCHAR(20) NOT NULL,
    [Unit] INT NOT NULL,
    [Title] INT NOT NULL,
    [Description] NVARCHAR(200) NULL,
    [E_Rial] DECIMAL(18,2) NULL,
    [E_Euro] DECIMAL(18,2) NULL
)
GO

-- Human resources
CREATE TABLE [dbo].[Human_Resource] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [User_Code] NVARCHAR(50) NULL,
    [TDate] NVARCHAR(20) NOT NULL,
    [Line3] INT NULL,
    [Line2] INT NULL,
    [Rasmi] INT NULL,
    [Gharardaadi] INT NULL,
    [Vazife] INT NULL,
    [Saati] INT NULL,
    [Edu_PhD] INT NULL,
    [Edu_Master] INT NULL,
    [Edu_Bachelor] INT NULL,
    [Edu_Diploma] INT NULL,
    [Edu_Cycle] INT NULL,
    [Data1] INT NULL
)
GO

-- Statements
CREATE TABLE [dbo].[Statement_Main] (
    [Code] NVARCHAR(20) NOT NULL PRIMARY KEY,
    [Statement_Date] NVARCHAR(20) NULL,
    [User_Code] NVARCHAR(50) NULL,
    [In_Progress_Date] NVARCHAR(20) NULL,
    [In_Progress_Number] NVARCHAR(20) NULL,
    [In_Progress_Rial] DECIMAL(18,2) NULL,
    [In_Progress_Euro] DECIMAL(18,2) NULL,
    [In_Progress_Rial_C] DECIMAL(18,2) NULL,
    [In_Progress_Euro_C] DECIMAL(18,2) NULL,
    [Consultant_Sent_Date] NVARCHAR(20) NULL,
    [Consultant_Sent_Number] NVARCHAR(20) NULL,
    [Consultant_Sent_Rial] DECIMAL(18,2) NULL,
    [Consultant_Sent_Euro] DECIMAL(18,2) NULL,
    [Consultant_Sent_Rial_C] DECIMAL(18,2) NULL,
    [Consultant_Sent_Euro_C] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Date] NVARCHAR(20) NULL,
    [Consultant_Confirmed_Number] NVARCHAR(20) NULL,
    [Consultant_Confirmed_Rial] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Euro] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Rial_C] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Euro_C] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Date] NVARCHAR(20) NULL,
    [TaskMaster_Confirmed_Number] NVARCHAR(20) NULL,
    [TaskMaster_Confirmed_Rial] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Euro] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Rial_C] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Euro_C] DECIMAL(18,2) NULL
)
GO
CREATE TABLE [dbo].[Statement_Justified] (
    [Code] NVARCHAR(20) NOT NULL PRIMARY KEY,
    [Statement_Date] NVARCHAR(20) NULL,
    [User_Code] NVARCHAR(50) NULL,
    [In_Progress_Date] NVARCHAR(20) NULL,
    [In_Progress_Number] NVARCHAR(20) NULL,
    [In_Progress_Rial] DECIMAL(18,2) NULL,
    [In_Progress_Euro] DECIMAL(18,2) NULL,
    [In_Progress_Rial_C] DECIMAL(18,2) NULL,
    [In_Progress_Euro_C] DECIMAL(18,2) NULL,
    [Consultant_Sent_Date] NVARCHAR(20) NULL,
    [Consultant_Sent_Number] NVARCHAR(20) NULL,
    [Consultant_Sent_Rial] DECIMAL(18,2) NULL,
    [Consultant_Sent_Euro] DECIMAL(18,2) NULL,
    [Consultant_Sent_Rial_C] DECIMAL(18,2) NULL,
    [Consultant_Sent_Euro_C] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Date] NVARCHAR(20) NULL,
    [Consultant_Confirmed_Number] NVARCHAR(20) NULL,
    [Consultant_Confirmed_Rial] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Euro] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Rial_C] DECIMAL(18,2) NULL,
    [Consultant_Confirmed_Euro_C] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Date] NVARCHAR(20) NULL,
    [TaskMaster_Confirmed_Number] NVARCHAR(20) NULL,
    [TaskMaster_Confirmed_Rial] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Euro] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Rial_C] DECIMAL(18,2) NULL,
    [TaskMaster_Confirmed_Euro_C] DECIMAL(18,2) NULL
)
GO
CREATE TABLE [dbo].[Stm_Deductions] (
    [Code] NVARCHAR(20) NOT NULL PRIMARY KEY,
    [Received_Rial] DECIMAL(18,2) NULL,
    [Received_Euro] DECIMAL(18,2) NULL,
    [Insurance_Rial] DECIMAL(18,2) NULL,
    [Insurance_Euro] DECIMAL(18,2) NULL,
    [Tax_Rial] DECIMAL(18,2) NULL,
    [Tax_Euro] DECIMAL(18,2) NULL,
    [GPerformance_Rial] DECIMAL(18,2) NULL,
    [GPerformance_Euro] DECIMAL(18,2) NULL,
    [PreReceived_Rial] DECIMAL(18,2) NULL,
    [PreReceived_Euro] DECIMAL(18,2) NULL,
    [Resolution_Rial] DECIMAL(18,2) NULL,
    [Resolution_Euro] DECIMAL(18,2) NULL
)
GO

-- WBS and CBS
CREATE TABLE [dbo].[WBS] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [WBS_ID] NVARCHAR(50) NOT NULL,
    [WBS_Level] INT NOT NULL,
    [Description] NVARCHAR(500) NULL,
    [Weight] NVARCHAR(50) NULL,
    [Parent_ID] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[CBS] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [Cost_Code] NVARCHAR(50) NULL,
    [Description] NVARCHAR(500) NULL,
    [WBS_ID] NVARCHAR(50) NULL,
    [Last_Cost] DECIMAL(18,2) NULL,
    [Cum_Cost] DECIMAL(18,2) NULL,
    [CBS_Level] INT NULL
)
GO

-- Equipment
CREATE TABLE [dbo].[Eqs_Items] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [User_Code] NVARCHAR(50) NULL,
    [TDate] NVARCHAR(20) NOT NULL,
    [P_Name] INT NOT NULL,
    [E_Name] INT NOT NULL,
    [E_Type] INT NOT NULL,
    [O_Name] INT NOT NULL,
    [E_Count] INT NOT NULL
)
GO

-- Project progress: a month's planned and actual physical and financial fractions
CREATE TABLE [dbo].[Progress] (
    [Code] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [TDate] NVARCHAR(20) NOT NULL,
    [PhysSch] FLOAT NULL,
    [PhysAct] FLOAT NULL,
    [FinSch] FLOAT NULL,
    [FinAct] FLOAT NULL
)
GO

-- Daily site reports
-- A day (DR_ID = ticks of the date): its weather and temperatures, and whether the day is complete.
CREATE TABLE [dbo].[DailyReport] (
    [DR_ID] NVARCHAR(20) NOT NULL PRIMARY KEY,
    [Weather] INT NOT NULL,
    [TempMin] INT NOT NULL,
    [TempMax] INT NOT NULL,
    [Completion] INT NOT NULL
)
GO
-- A station's report of a day: its status (1 registered, 2 confirmed) and work description.
CREATE TABLE [dbo].[DR_Station] (
    [DR_ID] NVARCHAR(20) NOT NULL,
    [Station_ID] INT NOT NULL,
    [DR_Status] INT NOT NULL,
    [CreateDate] NVARCHAR(20) NULL,
    [CreateUser] NVARCHAR(50) NULL,
    [LastModifiedDate] NVARCHAR(20) NULL,
    [LastModifiedUser] NVARCHAR(50) NULL,
    [WD_ID] NVARCHAR(20) NULL,
    [Description] NVARCHAR(MAX) NULL
)
GO
-- The items of a station's report, one per part and type; Part: 0 HR, 1 materials, 2 equipment,
-- 3 construction, 4 finishing, 5 mechanical, 6 electrical; Item_Unit holds the shift of HR items.
CREATE TABLE [dbo].[DR_Items] (
    [Item_ID] NVARCHAR(20) NOT NULL,
    [DR_ID] NVARCHAR(20) NOT NULL,
    [Station_ID] INT NOT NULL,
    [Part] INT NOT NULL,
    [Item_Type] INT NOT NULL,
    [Item_Unit] INT NOT NULL,
    [Today] FLOAT NOT NULL,
    [Cum] FLOAT NOT NULL,
    [Total] FLOAT NOT NULL
)
GO

-- Virtual tours
CREATE TABLE [dbo].[VirtualTours] (
    [VT_ID] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [FileName] NVARCHAR(200) NULL,
    [Title] NVARCHAR(200) NULL,
    [Description] NVARCHAR(500) NULL,
    [Station_ID] INT NOT NULL,
    [VT_Date] NVARCHAR(20) NULL,
    [VT_Position] NVARCHAR(50) NULL,
    [VT_Status] INT NULL,
    [File_WH] NVARCHAR(50) NULL,
    [IsDefault] INT NOT NULL,
    [VT_PosID] NVARCHAR(50) NULL
)
GO
CREATE TABLE [dbo].[VT_Link] (
    [WVT_ID] NVARCHAR(50) NOT NULL PRIMARY KEY,
    [VT_ID] NVARCHAR(50) NOT NULL,
    [Coords] NVARCHAR(100) NULL,
    [Description] NVARCHAR(200) NULL,
    [Target_ID] NVARCHAR(50) NULL
)
GO
