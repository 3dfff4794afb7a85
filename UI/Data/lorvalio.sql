-- The program's database (Data/lorvalio.dat), made from this script when the file is missing.
Create Table [Authority] (AuthorityID integer Primary Key AutoIncrement, RoleID int, ToolID int, [Read] bit, [Write] bit);
Create Table [Commodity] (CommodityID integer Primary Key AutoIncrement, CommodityBarcode varchar(50), CommodityName varchar(50), CommodityPrice double, CommodityDesc memo, CommodityQuantity int, CreateTime datetime);
Create Table [CommoditySales] (CSalesID integer Primary Key AutoIncrement, CommodityID int, DeviceID int, CommodityMoney double, IsAlreadyPaid bit, IsRefund bit, CreateTime datetime);
Create Table [ConsumptionLog] (ConsumptionLogID integer Primary Key AutoIncrement, DeviceID int, DeviceMergeID int, IsOverdraw bit, MemberID varchar(50), MealID int, StartTime datetime, ConsumedTime int, PrepaidMoney double, ConsumedMoney double, CommodityMoney double, EndTime datetime, Total double, Receipt memo);
Create Table [Custodian] (CustodianID integer Primary Key AutoIncrement, RoleID int, CustodianName varchar(50), CustodianPwd varchar(50), CreateTime datetime, LastLoginTime datetime);
Create Table [Device] (DeviceID integer Primary Key AutoIncrement, DeviceTypeID int, DeviceName varchar(50), DeviceDesc memo, CreateTime datetime, DeviceStatus varchar(10), IsOverdraw bit, MemberID varchar(50), MealID int, StartTime datetime, EndTime datetime, TimeSlots memo, ConsumedTime int, PrepaidMoney double, ConsumedMoney double, CountDown int);
Create Table [DeviceType] (DeviceTypeID integer Primary Key AutoIncrement, DeviceTypeName varchar(50), DeviceTypeDesc memo, DeviceTypeAImg varchar(255), DeviceTypeBImg varchar(255), CreateTime datetime);
Create Table [GlobalSet] (GlobalName varchar(50) Primary Key, GlobalValue memo);
Create Table [IncomeLog] (IncomeLogID integer Primary Key AutoIncrement, TimeYear varchar(4), TimeQuarter varchar(1), TimeMonth varchar(2), TimeWeek varchar(2), TimeDay varchar(2), IncomeTime datetime, DeviceIncomeMoney double, CommodityIncomeMoney double, TotalIncomeMoney double);
Create Table [Meal] (MealID integer Primary Key AutoIncrement, MealName varchar(50), FirstMinute int, FirstN int, MealVantages int, IsHasDecimal bit, MealRule memo, CreateTime datetime);
Create Table [Member] (MemberID varchar(50) Primary Key, MemberName varchar(50), MemberNumber varchar(50), MemberPhone varchar(50), MemberAddress varchar(255), MenberMealID varchar(50), MemberVantages int, TotalRechargeAmount double, ResidualAmountOfRecharge double, LastRechargeTime datetime, CreateTime datetime);
Create Table [OperateLog] (OperateLogID integer Primary Key AutoIncrement, ModelName varchar(50), OperateDesc memo, CreateTime datetime);
Create Table [Role] (RoleID integer Primary Key AutoIncrement, RoleName varchar(50), RoleDesc memo, CreateTime datetime);
Create Table [Tool] (ToolID integer Primary Key AutoIncrement, ToolName varchar(50), ToolImg varchar(255), ParentID int, OrderNum int);
Insert Into [GlobalSet] (GlobalName, GlobalValue) Values ('ShopName', ''), ('LoginType', ''), ('Sound', ''), ('VersionNumber', '1.0.0');
