/*
 * Drives the data layer through the BLL classes, with one test per table covering adds, checks,
 * edits, deletes and lists. The test class derives from FreshDatabase and uses its Monday value as
 * a fixed creation time. The asserts pin down contracts of the access classes: duplicate checks
 * that exclude an ID, relative stock updates, null for no match, DBNull read as empty text, and a
 * count of 1 from each single-row write.
 */
using System;
using Model;
using Xunit;

namespace Tests
{
    public class DataAccessTests : FreshDatabase
    {
        [Fact]
        public void Goods_AddCheckRestockSellEditRepriceDeleteGetAndList()
        {
            BLL.Commodity bll = new BLL.Commodity();
            bll.Add(new Model.Commodity { CommodityBarcode = "690001", CommodityName = "可乐", CommodityPrice = 3, CommodityDesc = "罐装", CommodityQuantity = 10, CreateTime = Monday });
            bll.Add(new Model.Commodity { CommodityBarcode = "690002", CommodityName = "雪碧", CommodityPrice = 3, CommodityQuantity = 10, CreateTime = Monday });
            Model.Commodity cola = bll.GetModelByBarcode("690001");
            // Comparing CreateTime with Monday checks that the seconds-precision text written by
            // Add parses back to an equal DateTime.
            Assert.Equal(new object[] { "可乐", 3.0, "罐装", 10, Monday }, new object[] { cola.CommodityName, cola.CommodityPrice, cola.CommodityDesc, cola.CommodityQuantity, cola.CreateTime });

            Assert.True(bll.IsExistBarcode("690002"));
            Assert.False(bll.IsExistBarcode("690003"));
            // Cola's own barcode is ignored once its ID is excluded, while another row's barcode
            // still counts.
            Assert.False(bll.IsExistBarcode(cola.CommodityID, "690001"));
            Assert.True(bll.IsExistBarcode(cola.CommodityID, "690002"));
            Assert.True(bll.IsExistName("雪碧"));
            Assert.False(bll.IsExistName(cola.CommodityID, "可乐"));
            Assert.True(bll.IsExistName(cola.CommodityID, "雪碧"));

            Assert.Equal(1, bll.AddQuantity(cola.CommodityID, 5));
            Assert.Equal(1, bll.DelQuantity(cola.CommodityID, 2));
            // 10 + 5 - 2 = 13 confirms that DelQuantity subtracts through the same relative
            // update.
            Assert.Equal(13, bll.GetModel(cola.CommodityID).CommodityQuantity);

            cola.CommodityName = "百事";
            // Edit writes quantity from the model, so it is set to the current 13 first.
            cola.CommodityQuantity = 13;
            Assert.Equal(1, bll.Edit(cola));
            Assert.Equal(1, bll.EditPrice(cola.CommodityID, 3.5));
            Assert.Equal(3.5, bll.GetModelByName("百事").CommodityPrice);
            // After the rename the old name no longer matches, so the lookup returns null.
            Assert.Null(bll.GetModelByName("可乐"));
            // Both rows are priced 3 or more, so the filter keeps both.
            Assert.Equal(2, bll.GetTable("CommodityPrice > 1", "CommodityID").Rows.Count);

            Assert.Equal(1, bll.Del(cola.CommodityID));
            Assert.Null(bll.GetModel(cola.CommodityID));
        }

        [Fact]
        public void Staff_AddCheckLoginEditDeleteGetCountAndList()
        {
            new BLL.Role().Add(new Model.Role { RoleName = "店长", CreateTime = Monday });
            BLL.Custodian bll = new BLL.Custodian();
            bll.Add(new Model.Custodian { RoleID = 1, CustodianName = "admin", CustodianPwd = "secret", CreateTime = Monday });
            bll.Add(new Model.Custodian { RoleID = 1, CustodianName = "cashier", CustodianPwd = "1234", CreateTime = Monday });
            Assert.True(bll.IsExist("admin"));
            Assert.False(bll.IsExist("guest"));
            Assert.True(bll.IsExist("admin", "secret"));
            Assert.False(bll.IsExist("admin", "1234"));
            // A wrong password gives null rather than an exception.
            Assert.Null(bll.GetModel("admin", "1234"));

            Model.Custodian admin = bll.GetModel("admin", "secret");
            Assert.Equal(Monday, admin.CreateTime);
            Assert.False(bll.IsExistIDNotName(admin.CustodianID, "admin"));
            Assert.True(bll.IsExistIDNotName(admin.CustodianID, "cashier"));

            admin.CustodianPwd = "changed";
            admin.LastLoginTime = Monday.AddDays(1);
            Assert.Equal(1, bll.Edit(admin));
            // LastLoginTime makes a round trip through Edit and the ID lookup.
            Assert.Equal(Monday.AddDays(1), bll.GetModel(admin.CustodianID).LastLoginTime);
            Assert.True(bll.IsExist("admin", "changed"));

            // Both accounts were added with RoleID 1, so that role counts 2 and an unused role
            // counts 0.
            Assert.Equal(2, bll.GetCountByRoleID(1));
            Assert.Equal(0, bll.GetCountByRoleID(2));
            Assert.Equal(2, bll.GetTable("", "CustodianID").Rows.Count);
            // The left join supplies RoleName from the role added at the start of this test.
            Assert.Equal("店长", bll.GetTable_IncludeRoleName("CustodianName = 'cashier'", null).Rows[0]["RoleName"]);

            Assert.Equal(1, bll.Del(admin.CustodianID));
            Assert.Null(bll.GetModel(admin.CustodianID));
        }

        [Fact]
        public void GlobalSettings_ReadEditAndReadBackByEnumName()
        {
            BLL.GlobalSet bll = new BLL.GlobalSet();
            Assert.Equal("1.0.0", bll.GetValueByName(GlobalSetEnum.VersionNumber.ToString()));
            // The unset shop name reads as an empty string, not null, before it is edited.
            Assert.Equal("", bll.GetValueByName(GlobalSetEnum.ShopName.ToString()));
            Assert.Equal(1, bll.Edit(GlobalSetEnum.ShopName.ToString(), "星光台球"));
            Assert.Equal("星光台球", bll.GetValueByName(GlobalSetEnum.ShopName.ToString()));
        }

        [Fact]
        public void OperationLog_AddDeleteOneDeleteAllAndList()
        {
            BLL.OperateLog bll = new BLL.OperateLog();
            bll.Add(new Model.OperateLog { ModelName = "会员", OperateDesc = "充值", CreateTime = Monday });
            bll.Add(new Model.OperateLog { ModelName = "设备", OperateDesc = "开台", CreateTime = Monday });
            Assert.Equal("开台", bll.GetTable("ModelName = '设备'", null).Rows[0]["OperateDesc"]);

            // ID 1 is the first entry added; removing it leaves only the second.
            Assert.Equal(1, bll.Delete(1));
            Assert.Single(bll.GetTable("", "OperateLogID").Rows);
            Assert.Equal(1, bll.DeleteAll());
            // Empty filter and order strings skip both clauses.
            Assert.Empty(bll.GetTable("", "").Rows);
        }
    }
}
