/*
 * Exercises the BLL classes against a database in which each test starts with empty tables. Each
 * test adds rows through a BLL class, reads them back with GetModel or GetTable, edits and deletes
 * them, and checks the counts and values. Several tests pass literal IDs such as GetModel(1),
 * which relies on IDs being given out from 1 in insert order within the test. GetTable takes its
 * filter and order as SQL text, and an empty or null string means no filter or no order.
 * OleDbParameter and OleDbException come from the assembly referenced under the app alias.
 */
extern alias app;
using System;
using System.Data;
using DBUtility;
using Xunit;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;
using OleDbException = app::System.Data.OleDb.OleDbException;

namespace Tests
{
    public class DataJobsTests : FreshDatabase
    {
        /// <summary>
        /// Adds a device of type 1 with status "0" and returns its ID by reading the row back by
        /// name, so device names must be unique within a test. GoodsSales calls this without adding
        /// any device type, so the insert does not need type 1 to exist.
        /// </summary>
        static int AddDevice(string name)
        {
            BLL.Device bll = new BLL.Device();
            bll.Add(new Model.Device { DeviceTypeID = 1, DeviceName = name, DeviceDesc = "", CreateTime = Monday, DeviceStatus = "0" });
            return bll.GetModel(name).DeviceID;
        }

        [Fact]
        public void DeviceTypes_AddCheckEditDeleteGetAndList()
        {
            BLL.DeviceType bll = new BLL.DeviceType();
            // On an empty table the first Add returns 1.
            Assert.Equal(1, bll.Add(new Model.DeviceType { DeviceTypeName = "台球桌", DeviceTypeDesc = "九球", DeviceTypeAImg = "a.png", CreateTime = Monday }));
            bll.Add(new Model.DeviceType { DeviceTypeName = "棋牌桌", CreateTime = Monday });
            Assert.True(bll.IsExist("台球桌"));
            Assert.False(bll.IsExist("乒乓桌"));

            Model.DeviceType type = bll.GetModel("台球桌");
            Assert.Equal("九球", type.DeviceTypeDesc);
            Assert.Equal("a.png", type.DeviceTypeAImg);
            Assert.Equal(Monday, type.CreateTime);
            // IsExist(id, name) asks whether a row other than id already has the name. So the
            // row's own name gives false, and the other type's name gives true.
            Assert.False(bll.IsExist(type.DeviceTypeID, "台球桌"));
            Assert.True(bll.IsExist(type.DeviceTypeID, "棋牌桌"));

            type.DeviceTypeName = "斯诺克";
            Assert.Equal(1, bll.Edit(type));
            Assert.Equal("斯诺克", bll.GetModel(type.DeviceTypeID).DeviceTypeName);
            // The rename kept both rows, and the empty filter lists them all.
            Assert.Equal(2, bll.GetTable("", "DeviceTypeID").Rows.Count);

            Assert.Equal(1, bll.Del(type.DeviceTypeID));
            Assert.Null(bll.GetModel(type.DeviceTypeID));
            // After the delete, only the second type matches the Like pattern, and a null order is
            // accepted.
            Assert.Equal("棋牌桌", bll.GetTable("DeviceTypeName Like '棋%'", null).Rows[0]["DeviceTypeName"]);
        }

        [Fact]
        public void Devices_AddCheckEditRunningInfoDeleteGetAndList()
        {
            new BLL.DeviceType().Add(new Model.DeviceType { DeviceTypeName = "台球桌", CreateTime = Monday });
            BLL.Device bll = new BLL.Device();
            int id = AddDevice("1号台");
            AddDevice("2号台");
            Assert.True(bll.IsExist("1号台"));
            // Same rule as IsExist(id, name): the row's own name does not count as taken.
            Assert.False(bll.IsExistIDNotName(id, "1号台"));
            Assert.True(bll.IsExistIDNotName(id, "2号台"));

            Model.Device device = bll.GetModel(id);
            device.DeviceName = "贵宾台";
            device.DeviceDesc = "靠窗";
            Assert.Equal(1, bll.Edit(device));

            // The running fields are saved by a separate EditDeviceInfo call. The read-back below
            // also checks that the earlier Edit of the name and description is still there.
            device.DeviceStatus = "2";
            device.IsOverdraw = true;
            device.MemberID = "M001";
            device.MealID = 3;
            device.StartTime = Monday;
            device.EndTime = Monday.AddHours(2);
            device.TimeSlots = "09:30-11:30";
            device.ConsumedTime = 45;
            device.PrepaidMoney = 50;
            device.ConsumedMoney = 12.5;
            device.CountDown = 5;
            Assert.Equal(1, bll.EditDeviceInfo(device));

            Model.Device read = bll.GetModel("贵宾台");
            // The expected literals carry the types the model must read back as, such as 50.0 as a
            // double and 3 as an int, because boxed values of different types are never equal.
            Assert.Equal(new object[] { "靠窗", "2", true, "M001", 3, Monday, Monday.AddHours(2), "09:30-11:30", 45, 50.0, 12.5, 5 },
                new object[] { read.DeviceDesc, read.DeviceStatus, read.IsOverdraw, read.MemberID, read.MealID, read.StartTime, read.EndTime, read.TimeSlots, read.ConsumedTime, read.PrepaidMoney, read.ConsumedMoney, read.CountDown });

            Assert.Equal(2, bll.GetTable("", "DeviceID").Rows.Count);
            // The filter is SQL text used inside the join with DeviceType, so the column is
            // qualified with its table, and each row gains the type's name.
            DataTable withType = bll.GetTable_IncludeDeviceTypeName("[Device].DeviceID = " + id, null);
            Assert.Equal("台球桌", withType.Rows[0]["DeviceTypeName"]);

            Assert.Equal(1, bll.Del(id));
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void DeviceHelpers_RoundRemainingTimeUpAndNameStatusesAndTimes()
        {
            BLL.Device bll = new BLL.Device();
            // 75 for 5 and 107 for 7.1 fit a rate of 15 per unit taken from "2/30" (30 / 2), with
            // 7.1 × 15 = 106.5 rounded up.
            Assert.Equal(75, bll.GetRemainingTime(5, "2/30"));
            Assert.Equal(107, bll.GetRemainingTime(7.1, "2/30"));

            // Any status other than "1" or "2", such as "9", is named like "0".
            Assert.Equal(new[] { "未开始", "暂停中", "营业中", "未开始" },
                new[] { bll.GetDeviceStatusNameByID("0"), bll.GetDeviceStatusNameByID("1"), bll.GetDeviceStatusNameByID("2"), bll.GetDeviceStatusNameByID("9") });

            // Minutes become HH:mm whether given as an int or a string: 135 gives 02:15, and both
            // "0" and null give 00:00.
            Assert.Equal(new[] { "02:15", "00:45", "00:00", "00:00" },
                new[] { bll.GetTimeHHmmByTimemm(135), bll.GetTimeHHmmByTimemm("45"), bll.GetTimeHHmmByTimemm("0"), bll.GetTimeHHmmByTimemm(null) });

            // A DateTime gives its clock time, and an empty string gives 00:00.
            Assert.Equal("09:30", bll.GetDateTime(Monday));
            Assert.Equal("00:00", bll.GetDateTime(""));
        }

        [Fact]
        public void Members_AddRechargeEditDeductPointsDeleteGetAndList()
        {
            BLL.Member bll = new BLL.Member();
            bll.Add(new Model.Member { MemberID = "M001", MemberName = "张三", MenberMealID = "1", MemberVantages = 50, TotalRechargeAmount = 100, ResidualAmountOfRecharge = 80, CreateTime = Monday });
            Assert.True(bll.IsExist("M001"));
            Assert.False(bll.IsExist("M002"));

            // AddAmount raises both the total and the remaining balance by the amount, 100 to
            // 120.5 and 80 to 100.5, and stamps LastRechargeTime with the current time.
            Assert.Equal(1, bll.AddAmount("M001", 20.5));
            Model.Member member = bll.GetModel("M001");
            Assert.Equal(120.5, member.TotalRechargeAmount);
            Assert.Equal(100.5, member.ResidualAmountOfRecharge);
            Assert.True((DateTime.Now - member.LastRechargeTime).TotalMinutes < 1);

            member.MemberName = "李四";
            Assert.Equal(1, bll.Edit(member));
            // EditVantages deducts the points: 50 minus 10 leaves 40.
            Assert.Equal(1, bll.EditVantages("M001", 10));
            member = bll.GetModel("M001");
            Assert.Equal("李四", member.MemberName);
            Assert.Equal(40, member.MemberVantages);
            Assert.Equal(1, bll.GetTable("MemberName = '李四'", "MemberID").Rows.Count);

            Assert.Equal(1, bll.Del("M001"));
            Assert.Null(bll.GetModel("M001"));
        }

        [Fact]
        public void Meals_AddCheckEditDeleteGetListAndName()
        {
            BLL.Meal bll = new BLL.Meal();
            bll.Add(new Model.Meal { MealName = "白天", FirstMinute = 30, FirstN = 1, MealVantages = 10, IsHasDecimal = true, MealRule = "******,******,2/30,10", CreateTime = Monday });
            bll.Add(new Model.Meal { MealName = "夜场", MealRule = "", CreateTime = Monday });
            Assert.True(bll.IsExist("白天"));
            // GetModel needs the meal ID, which is read from the row that GetTable finds by name.
            Model.Meal meal = bll.GetModel(Convert.ToInt32(bll.GetTable("MealName = '白天'", null).Rows[0]["MealID"]));
            Assert.True(meal.IsHasDecimal);
            Assert.Equal(30, meal.FirstMinute);
            Assert.False(bll.IsExist(meal.MealID, "白天"));
            Assert.True(bll.IsExist(meal.MealID, "夜场"));

            meal.MealName = "全天";
            Assert.Equal(1, bll.Edit(meal));
            Assert.Equal("全天", bll.GetMealNameByMealID(meal.MealID));
            // A null meal ID gives an empty name instead of an error.
            Assert.Equal("", bll.GetMealNameByMealID(null));
            Assert.Equal(2, bll.GetTable("", "MealID").Rows.Count);

            Assert.Equal(1, bll.Del(meal.MealID));
            Assert.Null(bll.GetModel(meal.MealID));
        }

        [Fact]
        public void MealRules_DecodeWildcardsAndPickTheRuleForATime()
        {
            BLL.Meal bll = new BLL.Meal();
            // A wildcard expands to its earliest value when the flag is true and to its latest
            // when it is false. In the third case only the starred day is filled in, and the given
            // digits are kept.
            Assert.Equal("1900010110000", bll.DecodeTime("******", true));
            Assert.Equal("2050123172359", bll.DecodeTime("******", false));
            Assert.Equal("2026120110800", bll.DecodeTime("202612**0800", true));

            // Rules are separated by ':' and their fields by ','. For the rule whose period holds
            // the time, the third field is returned when the flag is false and the fourth when it
            // is true.
            bll.Add(new Model.Meal { MealName = "冬季", MealRule = "202612*****,202612*****,2/30,10:2027*****,2027*****,3/30,15:202602*****,202602*****,1/30,10", CreateTime = Monday });
            int id = Convert.ToInt32(bll.GetTable("", null).Rows[0]["MealID"]);

            Assert.Equal("2/30", bll.GetNowIntervalOrUnit(id, false, Monday));
            Assert.Equal("10", bll.GetNowIntervalOrUnit(id, true, Monday));
            Assert.Equal("15", bll.GetNowIntervalOrUnit(id, true, new DateTime(2027, 3, 1, 10, 0, 0)));
            // A time that no rule covers gives an empty string.
            Assert.Equal("", bll.GetNowIntervalOrUnit(id, false, new DateTime(2025, 6, 1)));

            // Billed minutes round up to whole intervals, and stop at the end of the start's rule.
            Assert.Equal("30", bll.GetNowIntervalOrUnit(id, true, Monday, Monday.AddMinutes(25)));
            // A span of 20 minutes is already whole and stays 20, while 25 minutes became 30.
            Assert.Equal("20", bll.GetNowIntervalOrUnit(id, true, Monday, Monday.AddMinutes(20)));
            // The span starts ten minutes before the first rule ends and is cut at that end. It
            // gives 10 even though the end time falls in the next rule's period.
            Assert.Equal("10", bll.GetNowIntervalOrUnit(id, true, new DateTime(2026, 12, 31, 23, 50, 0), new DateTime(2027, 1, 1, 0, 30, 0)));
            // A '*' end day in a month of fewer than 31 days ends the rule on the month's last day.
            Assert.Equal("10", bll.GetNowIntervalOrUnit(id, true, new DateTime(2026, 2, 28, 23, 50, 0), new DateTime(2026, 3, 1, 0, 30, 0)));
            // With the flag false, the interval field comes back unchanged whatever the span.
            Assert.Equal("2/30", bll.GetNowIntervalOrUnit(id, false, Monday, Monday.AddMinutes(25)));
        }

        [Fact]
        public void GoodsSales_AddEditDeleteGetTotalsAndListWithNames()
        {
            new BLL.Commodity().Add(new Model.Commodity { CommodityBarcode = "690001", CommodityName = "可乐", CommodityPrice = 3, CreateTime = Monday });
            AddDevice("1号台");
            BLL.CommoditySales bll = new BLL.CommoditySales();
            // Both sales point at the commodity and the device just added, and each of those got
            // ID 1.
            bll.Add(new Model.CommoditySales { CommodityID = 1, DeviceID = 1, CommodityMoney = 5.5, CreateTime = Monday });
            bll.Add(new Model.CommoditySales { CommodityID = 1, DeviceID = 1, CommodityMoney = 4.5, IsAlreadyPaid = true, CreateTime = Monday });

            // GetSumPrice returns one row holding the count and the sum of CommodityMoney for the
            // filter: 2 sales, and 5.5 + 4.5 = 10.
            DataTable sum = bll.GetSumPrice("DeviceID = 1");
            Assert.Equal(2, Convert.ToInt32(sum.Rows[0][0]));
            Assert.Equal(10.0, Convert.ToDouble(sum.Rows[0][1]));
            // A filter that matches no sale still yields a sum that converts to 0.
            Assert.Equal(0.0, Convert.ToDouble(bll.GetSumPrice("DeviceID = 99").Rows[0][1]));

            Model.CommoditySales sale = bll.GetModel(1);
            // The sale whose IsAlreadyPaid was never set reads back false, while the second sale
            // reads true.
            Assert.False(sale.IsAlreadyPaid);
            sale.IsRefund = true;
            Assert.Equal(1, bll.Edit(sale));
            Assert.True(bll.GetModel(1).IsRefund);
            Assert.True(bll.GetModel(2).IsAlreadyPaid);

            // Rows are ordered by sale ID, and each is joined with its commodity's name and its
            // device's name.
            DataTable named = bll.GetTable_IncludeNamePrice("", "CSalesID");
            Assert.Equal("可乐", named.Rows[0]["CommodityName"]);
            Assert.Equal("1号台", named.Rows[1]["DeviceName"]);

            // Del names its parameter @CommodityID; like OLE DB, it binds by position to @CSalesID.
            Assert.Equal(1, bll.Del(2));
            Assert.Null(bll.GetModel(2));
            Assert.Single(bll.GetTable("", "").Rows);
        }

        [Fact]
        public void ConsumptionLog_AddMergeDeleteOneDeleteAllGetAndList()
        {
            BLL.ConsumptionLog bll = new BLL.ConsumptionLog();
            bll.Add(new Model.ConsumptionLog { DeviceID = 1, DeviceMergeID = 1, IsOverdraw = true, MemberID = "M001", MealID = 2, StartTime = Monday, ConsumedTime = 60, PrepaidMoney = 20, ConsumedMoney = 8, CommodityMoney = 3.5, EndTime = Monday.AddHours(1), Total = 11.5, Receipt = "小票" });
            // The second log uses a different device and merge group, so the merge below has
            // something to move.
            bll.Add(new Model.ConsumptionLog { DeviceID = 2, DeviceMergeID = 2, StartTime = Monday, EndTime = Monday });

            Model.ConsumptionLog log = bll.GetModel(1);
            Assert.Equal(new object[] { true, "M001", 60, 11.5, "小票", Monday.AddHours(1) },
                new object[] { log.IsOverdraw, log.MemberID, log.ConsumedTime, log.Total, log.Receipt, log.EndTime });

            // After EditDeviceMergeID(2, 1), both logs share DeviceMergeID 1, so one filter lists
            // the whole group.
            Assert.Equal(1, bll.EditDeviceMergeID(2, 1));
            Assert.Equal(2, bll.GetTable("DeviceMergeID = 1", "ConsumptionLogID").Rows.Count);

            Assert.Equal(1, bll.Delete(1));
            Assert.Null(bll.GetModel(1));
            // DeleteAll returns the number of rows removed, here the single row left after
            // Delete(1).
            Assert.Equal(1, bll.DeleteAll());
            Assert.Empty(bll.GetTable(null, null).Rows);
        }

        [Fact]
        public void IncomeLog_RecordsADayTwiceAndReportsEachPeriod()
        {
            BLL.IncomeLog bll = new BLL.IncomeLog();
            Model.IncomeLog day = new Model.IncomeLog { TimeYear = "2026", TimeQuarter = "4", TimeMonth = "12", TimeWeek = "51", TimeDay = "14", IncomeTime = Monday, DeviceIncomeMoney = 100, CommodityIncomeMoney = 20.125, TotalIncomeMoney = 120.125 };
            // Operate inserts a row for the day the first time and adds to that row the second
            // time, returning 1 both times. So a day recorded twice holds doubled amounts, not two
            // rows.
            Assert.Equal(1, bll.Operate(day));
            Assert.Equal(1, bll.Operate(day));
            day.TimeDay = "15";
            bll.Operate(day);

            // The report names its columns in Chinese, and the order string uses those names.
            DataTable days = bll.GetNYRTable("", "时间");
            Assert.Equal(2, days.Rows.Count);
            Assert.Equal("2026年12月14日", days.Rows[0]["时间"]);
            Assert.Equal(200.0, Convert.ToDouble(days.Rows[0]["设备收入"]));
            // 20.125 recorded twice gives 40.25.
            Assert.Equal(40.25, Convert.ToDouble(days.Rows[0]["商品收入"]));
            Assert.Equal("2026年12月15日", bll.GetNYRTable("", "时间 DESC").Rows[0]["时间"]);

            // The week row adds up all three records: 3 × 120.125 = 360.375.
            DataRow week = bll.GetNZTable("", "").Rows[0];
            Assert.Equal("2026年 第51周", week["时间"]);
            Assert.Equal(360.375, Convert.ToDouble(week["总计收入"]));
            Assert.Equal("2026年 第12月", bll.GetNYTable("", "").Rows[0]["时间"]);
            Assert.Equal("2026年 第4季", bll.GetNJTable("", "").Rows[0]["时间"]);
            DataRow year = bll.GetNTable("TimeYear = '2026'", "").Rows[0];
            Assert.Equal("2026年", year["时间"]);
            // Device income over the year is 3 × 100.
            Assert.Equal(300.0, Convert.ToDouble(year["设备收入"]));
        }

        [Fact]
        public void Roles_AddCheckEditDeleteGetAndList()
        {
            BLL.Role bll = new BLL.Role();
            bll.Add(new Model.Role { RoleName = "店长", RoleDesc = "全部", CreateTime = Monday });
            bll.Add(new Model.Role { RoleName = "收银", CreateTime = Monday });
            Assert.True(bll.IsExist("店长"));
            Assert.False(bll.IsExist("会计"));
            // Role 1 is 店长, so only the other role's name counts as taken.
            Assert.False(bll.IsExist(1, "店长"));
            Assert.True(bll.IsExist(1, "收银"));

            Model.Role role = bll.GetModel(1);
            Assert.Equal("全部", role.RoleDesc);
            role.RoleName = "经理";
            Assert.Equal(1, bll.Edit(role));
            Assert.Equal("经理", bll.GetModel(1).RoleName);
            // Descending ID order puts 收银, role 2, first.
            Assert.Equal("收银", bll.GetTable("", "RoleID DESC").Rows[0]["RoleName"]);

            Assert.Equal(1, bll.Del(1));
            Assert.Null(bll.GetModel(1));
        }

        [Fact]
        public void Rights_AddEditIsWriteDeleteByRoleAndList()
        {
            BLL.Authority bll = new BLL.Authority();
            bll.Add(new Model.Authority { RoleID = 1, ToolID = 2, Read = true, Write = true });
            bll.Add(new Model.Authority { RoleID = 1, ToolID = 3, Read = true, Write = false });
            bll.Add(new Model.Authority { RoleID = 2, ToolID = 2, Read = true, Write = true });
            // IsWrite takes the role and tool IDs as strings, and a pair with no row gives false.
            Assert.True(bll.IsWrite("1", "2"));
            Assert.False(bll.IsWrite("1", "3"));
            Assert.False(bll.IsWrite("1", "9"));

            DataTable rights = bll.GetTable("RoleID = 1", "ToolID");
            Assert.Equal(2, rights.Rows.Count);
            // Ordered by ToolID, the ToolID 3 row is second. Its AuthorityID is taken from there
            // so that Edit updates that row.
            Assert.Equal(1, bll.Edit(new Model.Authority { AuthorityID = Convert.ToInt32(rights.Rows[1]["AuthorityID"]), RoleID = 1, ToolID = 3, Read = true, Write = true }));
            Assert.True(bll.IsWrite("1", "3"));

            // Del removes by role ID. Both of role 1's rows go, and role 2's single row is left.
            Assert.Equal(2, bll.Del(1));
            Assert.Single(bll.GetTable("", "").Rows);
        }

        [Fact]
        public void Tools_CheckNameRenameReorderGetAndList()
        {
            // Tools are inserted with SQL directly. The parameters bind by position, so their
            // order follows the column list.
            foreach (string name in new[] { "设备管理", "会员管理" })
                DbHelperAccess.ExecuteNonQuery("Insert Into [Tool] (ToolName,ToolImg,ParentID,OrderNum) Values(@ToolName,@ToolImg,@ParentID,@OrderNum)", CommandType.Text,
                    new OleDbParameter("@ToolName", name), new OleDbParameter("@ToolImg", "tool.png"), new OleDbParameter("@ParentID", 0), new OleDbParameter("@OrderNum", 1));
            BLL.Tool bll = new BLL.Tool();
            // Tool 2 already has this name, so the question is true for tool 1 and false for tool
            // 2 itself.
            Assert.True(bll.IsExist(1, "会员管理"));
            Assert.False(bll.IsExist(2, "会员管理"));

            Assert.Equal(1, bll.EditToolName(1, "台位管理"));
            Assert.Equal(1, bll.EditOrderNum(1, 5));
            Model.Tool tool = bll.GetModel(1);
            Assert.Equal(new object[] { "台位管理", "tool.png", 0, 5 }, new object[] { tool.ToolName, tool.ToolImg, tool.ParentID, tool.OrderNum });
            // Tool 1 now has OrderNum 5, so 会员管理, with OrderNum 1, comes first.
            Assert.Equal("会员管理", bll.GetTable("ParentID = 0", "OrderNum").Rows[0]["ToolName"]);
            // Only two tools exist, so ID 3 gives null.
            Assert.Null(bll.GetModel(3));
        }

        [Fact]
        public void FailedStatement_ThrowsOleDbExceptionAndAScalarOfNoRowOrNullIsZero()
        {
            // A bad column in the filter reaches the database and comes back out of the BLL as an
            // OleDbException.
            Assert.Throws<OleDbException>(() => new BLL.Role().GetTable("NoSuchColumn = 1", null));
            // No role has been added in this test, so the lookup finds no row and ExecuteScalar
            // gives 0.
            Assert.Equal(0, DbHelperAccess.ExecuteScalar("Select RoleID From [Role] Where RoleName = @RoleName", CommandType.Text, new OleDbParameter("@RoleName", "店长")));
            // Sum over an empty table is null, which also comes back as 0.
            Assert.Equal(0, DbHelperAccess.ExecuteScalar("Select Sum(RoleID) From [Role]", CommandType.Text));
        }
    }
}
