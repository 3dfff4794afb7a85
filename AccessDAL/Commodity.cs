/*
 * Reads and writes the Access Commodity table using parameterized SQL that is built in a
 * StringBuilder and run through DbHelperAccess. The existence checks count matching rows. Their
 * overloads that take an ID leave that row out, so an edit can keep its own barcode or name. Stock
 * changes are made in SQL as a relative update, and DelQuantity reuses AddQuantity with a negated
 * amount. All single lookups go through one private GetModel, which maps the first matching row to
 * a Model.Commodity or returns null. GetTable appends caller-supplied filter and order text as
 * given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;
namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:[Commodity]管理
    /// </summary>
    public class Commodity
    {
        #region 判断方法
        /// <summary>
        /// 商品编码是否存在
        /// </summary>
        public bool IsExistBarcode(string CommodityBarcode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Commodity] ");
            strSql.Append("Where ");
            strSql.Append("CommodityBarcode = @CommodityBarcode");
            // OleDb binds these parameters to an Access query by position, not by name, so every
            // array in this class must list them in the order their placeholders appear in the
            // SQL.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityBarcode", CommodityBarcode)};
            // Any count above zero gives true, so a barcode already stored twice still reads as
            // taken.
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 商品编码是否存在 不包括ID 用于修改时查重
        /// </summary>
        public bool IsExistBarcode(int CommodityID, string CommodityBarcode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Commodity] ");
            strSql.Append("Where ");
            // Leaving out the row's own ID lets an edit keep its current barcode: if ID 5 holds
            // 690001, checking (5, 690001) counts only other rows and returns false.
            strSql.Append("CommodityID <> @CommodityID ");
            strSql.Append("And ");
            strSql.Append("CommodityBarcode = @CommodityBarcode");
            // The ID comes first here because its placeholder comes first in the Where clause.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityID", CommodityID),
                    new OleDbParameter("@CommodityBarcode", CommodityBarcode)};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 商品名称是否存在
        /// </summary>
        public bool IsExistName(string CommodityName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Commodity] ");
            strSql.Append("Where ");
            strSql.Append("CommodityName = @CommodityName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityName", CommodityName)};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 商品名称是否存在 不包括ID 用于修改时查重
        /// </summary>
        public bool IsExistName(int CommodityID, string CommodityName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Commodity] ");
            strSql.Append("Where ");
            // Same exclusion as the barcode overload, applied to CommodityName.
            strSql.Append("CommodityID <> @CommodityID ");
            strSql.Append("And ");
            strSql.Append("CommodityName = @CommodityName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityID", CommodityID),
                    new OleDbParameter("@CommodityName", CommodityName)};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        #endregion

        #region 增删改方法
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.Commodity model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [Commodity] ");
            // CommodityID is not inserted, so its value comes from the database; callers read it
            // back, for example through GetModelByBarcode.
            strSql.Append("(CommodityBarcode,CommodityName,CommodityPrice,CommodityDesc,CommodityQuantity,CreateTime) ");
            strSql.Append("Values(@CommodityBarcode,@CommodityName,@CommodityPrice,@CommodityDesc,@CommodityQuantity,@CreateTime)");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityBarcode", model.CommodityBarcode),
                    new OleDbParameter("@CommodityName", model.CommodityName),
                    new OleDbParameter("@CommodityPrice", model.CommodityPrice),
                    new OleDbParameter("@CommodityDesc", model.CommodityDesc),
                    new OleDbParameter("@CommodityQuantity", model.CommodityQuantity),
                    new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 增加库存
        /// </summary>
        public int AddQuantity(int CommodityID, int CommodityQuantity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Commodity] ");
            // Adding inside the Update works from the stored value rather than one read earlier: a
            // stored 10 with a quantity of 5 becomes 15.
            strSql.Append("Set CommodityQuantity = CommodityQuantity + @CommodityQuantity ");
            strSql.Append("Where CommodityID = @CommodityID");
            // Quantity is listed first because its placeholder is in the Set clause, before the ID
            // in the Where clause.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityQuantity", CommodityQuantity),
                    new OleDbParameter("@CommodityID", CommodityID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 减少库存
        /// </summary>
        public int DelQuantity(int CommodityID, int CommodityQuantity)
        {
            // Negating the amount reuses the relative update: taking 2 from 15 runs AddQuantity
            // with -2 and stores 13. No lower limit is applied here, so the stored value is
            // whatever that arithmetic gives.
            return AddQuantity(CommodityID, -CommodityQuantity);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Edit(Model.Commodity model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Commodity] ");
            // Every editable column is overwritten from the model, including CommodityQuantity.
            // The model must therefore carry the current stock, or earlier AddQuantity and
            // DelQuantity changes are replaced. CreateTime is never written.
            strSql.Append("Set CommodityBarcode = @CommodityBarcode,CommodityName = @CommodityName,CommodityPrice = @CommodityPrice,CommodityDesc = @CommodityDesc,CommodityQuantity = @CommodityQuantity ");
            strSql.Append("Where CommodityID = @CommodityID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityBarcode", model.CommodityBarcode),
                    new OleDbParameter("@CommodityName", model.CommodityName),
                    new OleDbParameter("@CommodityPrice", model.CommodityPrice),
                    new OleDbParameter("@CommodityDesc", model.CommodityDesc),
                    new OleDbParameter("@CommodityQuantity", model.CommodityQuantity),
                    new OleDbParameter("@CommodityID", model.CommodityID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 修改价格
        /// </summary>
        public int EditPrice(int CommodityID, double CommodityPrice)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Commodity] ");
            // Only the price changes; stock and text columns keep their stored values.
            strSql.Append("Set CommodityPrice = @CommodityPrice ");
            strSql.Append("Where CommodityID = @CommodityID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityPrice", CommodityPrice),
                    new OleDbParameter("@CommodityID", CommodityID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Del(int CommodityID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [Commodity] ");
            strSql.Append("Where CommodityID = @CommodityID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CommodityID", CommodityID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        #endregion

        #region 获取实体方法
        /// <summary>
        /// 获取实体 通过商品编号
        /// </summary>
        public Model.Commodity GetModel(int CommodityID)
        {
            // All three public lookups pass a one-condition Where fragment and its single
            // parameter to the private GetModel.
            return GetModel("CommodityID = @CommodityID", new OleDbParameter("@CommodityID", CommodityID));
        }
        /// <summary>
        /// 获取实体 通过商品编码
        /// </summary>
        public Model.Commodity GetModelByBarcode(string CommodityBarcode)
        {
            return GetModel("CommodityBarcode = @CommodityBarcode", new OleDbParameter("@CommodityBarcode", CommodityBarcode));
        }
        /// <summary>
        /// 获取实体 通过商品名称
        /// </summary>
        public Model.Commodity GetModelByName(string CommodityName)
        {
            return GetModel("CommodityName = @CommodityName", new OleDbParameter("@CommodityName", CommodityName));
        }
        /// <summary>
        /// 获取符合条件的第一条实体
        /// </summary>
        private Model.Commodity GetModel(string strWhere, OleDbParameter parameter)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Commodity] ");
            strSql.Append("Where ");
            // strWhere is appended as given and must use exactly one placeholder, the one matching
            // the single parameter passed alongside it.
            strSql.Append(strWhere);
            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameter);
            // No matching row returns null, which callers and tests treat as not found; with
            // several matches only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Model.Commodity model = new Model.Commodity();
                DataRow row = ds.Tables[0].Rows[0];
                // A column is copied only when its text is non-empty. DBNull.ToString() returns an
                // empty string, so a null column leaves the model's own default in place.
                if (!string.IsNullOrEmpty(row["CommodityID"].ToString()))
                {
                    model.CommodityID = int.Parse(row["CommodityID"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["CommodityBarcode"].ToString()))
                {
                    model.CommodityBarcode = row["CommodityBarcode"].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(row["CommodityName"].ToString()))
                {
                    model.CommodityName = row["CommodityName"].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(row["CommodityPrice"].ToString()))
                {
                    model.CommodityPrice = Convert.ToDouble(row["CommodityPrice"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["CommodityDesc"].ToString()))
                {
                    model.CommodityDesc = row["CommodityDesc"].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(row["CommodityQuantity"].ToString()))
                {
                    // int.Parse throws on text that is not a whole number, which ends the lookup
                    // with an exception rather than a partial model.
                    model.CommodityQuantity = int.Parse(row["CommodityQuantity"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["CreateTime"].ToString()))
                {
                    model.CreateTime = DateTime.Parse(row["CreateTime"].ToString().Trim());
                }
                return model;
            }
            return null;
        }
        #endregion

        #region 获取表方法
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Commodity] ");
            // A null or empty strWhere means no Where clause at all; the trailing space keeps an
            // Order By from running into the condition.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append("Where ");
                strSql.Append(strWhere + " ");
            }
            // filedOrder is inserted verbatim, so CommodityID yields Order By CommodityID, and a
            // column list or Desc works as well.
            if (!string.IsNullOrEmpty(filedOrder))
            {
                strSql.Append("Order By ");
                strSql.Append(filedOrder);
            }
            // No parameters are bound, since any values in strWhere are written into the text
            // itself; the first table of the result is returned.
            return DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, null).Tables[0];
        }
        #endregion
    }
}
