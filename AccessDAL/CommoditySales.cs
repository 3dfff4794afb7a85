/*
 * Stores and queries sales records in an Access database through DbHelperAccess, mapping rows to
 * and from Model.CommoditySales. Writes build parameterized SQL and return the ExecuteNonQuery
 * count. Reads call SelectTable and use only its first table. GetModel turns one row into a model
 * field by field, while the table methods return raw DataTables.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;//Please add references
using DBUtility;
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:[CommoditySales]管理
	/// </summary>
	public class CommoditySales
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.CommoditySales model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into [CommoditySales] ");
			strSql.Append("(CommodityID,DeviceID,CommodityMoney,IsAlreadyPaid,IsRefund,CreateTime) ");
			strSql.Append("Values(@CommodityID,@DeviceID,@CommodityMoney,@IsAlreadyPaid,@IsRefund,@CreateTime)");
			// OLE DB binds parameters by position, so this order must match the Values list.
			// CreateTime is sent as text formatted to whole seconds, so any fractional part is
			// dropped.
			OleDbParameter[] parameters = {
					new OleDbParameter("@CommodityID", model.CommodityID),
					new OleDbParameter("@DeviceID", model.DeviceID),
					new OleDbParameter("@CommodityMoney", model.CommodityMoney),
					new OleDbParameter("@IsAlreadyPaid", model.IsAlreadyPaid),
					new OleDbParameter("@IsRefund", model.IsRefund),
					new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Edit(Model.CommoditySales model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Update [CommoditySales] ");
			// CreateTime is left out of the SET list, so editing a sale keeps the time it was
			// first recorded.
			strSql.Append("Set CommodityID = @CommodityID,DeviceID = @DeviceID,CommodityMoney = @CommodityMoney,IsAlreadyPaid = @IsAlreadyPaid,IsRefund = @IsRefund ");
			strSql.Append("Where CSalesID = @CSalesID");
			// @CSalesID is last to match its place after the SET values, since binding is by
			// position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@CommodityID", model.CommodityID),
					new OleDbParameter("@DeviceID", model.DeviceID),
					new OleDbParameter("@CommodityMoney", model.CommodityMoney),
					new OleDbParameter("@IsAlreadyPaid", model.IsAlreadyPaid),
					new OleDbParameter("@IsRefund", model.IsRefund),
					new OleDbParameter("@CSalesID", model.CSalesID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Del(int CSalesID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Delete From [CommoditySales] ");
			strSql.Append("Where CSalesID = @CSalesID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@CSalesID", CSalesID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}

		/// <summary>
		/// 获取实体
		/// </summary>
		public Model.CommoditySales GetModel(int CSalesID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From CommoditySales ");
			strSql.Append("Where ");
			strSql.Append("CSalesID = @CSalesID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@CSalesID", CSalesID)			};
			DataSet ds=DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text, parameters);
			// With no matching row the method returns null rather than an empty model, so callers
			// must check for it.
			if(ds.Tables[0].Rows.Count > 0)
			{
				Model.CommoditySales model=new Model.CommoditySales();

				// A DBNull field prints as an empty string, so null columns are skipped and keep
				// the model's default. Non-empty text that is not numeric makes int.Parse throw.
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CSalesID"].ToString()))
				{
					model.CSalesID=int.Parse(ds.Tables[0].Rows[0]["CSalesID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CommodityID"].ToString()))
				{
					model.CommodityID=int.Parse(ds.Tables[0].Rows[0]["CommodityID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceID"].ToString()))
				{
					model.DeviceID=int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CommodityMoney"].ToString()))
				{
					model.CommodityMoney=Convert.ToDouble(ds.Tables[0].Rows[0]["CommodityMoney"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsAlreadyPaid"].ToString()))
				{
					// The flag becomes true only when the column text is exactly "True", which is
					// how a boolean value prints; any other text gives false.
					model.IsAlreadyPaid=ds.Tables[0].Rows[0]["IsAlreadyPaid"].ToString().Trim()=="True";
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsRefund"].ToString()))
				{
					model.IsRefund=ds.Tables[0].Rows[0]["IsRefund"].ToString().Trim()=="True";
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CreateTime"].ToString()))
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString().Trim());
				}
				return model;
			}
			return null;
		}

		#region 获取表方法
		/// <summary>
		/// 获取总计数
		/// </summary>
		public DataTable GetSumPrice(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The result is one row with two unnamed columns, the row count and the summed
			// CommodityMoney. With no matching rows the count is 0 and the sum is DBNull.
			strSql.Append("Select Count(*),Sum([CommoditySales].CommodityMoney) ");
			strSql.Append("From ");
			strSql.Append("[CommoditySales]");
			// strWhere is appended as raw SQL with no parameters, so any values in it must already
			// be written as literals.
			if(!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append("Where ");
				strSql.Append(strWhere + " ");
			}
			return DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,null).Tables[0];
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetTable(string strWhere ,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From [CommoditySales] ");
			if(!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append("Where ");
				strSql.Append(strWhere + " ");
			}
			if(!string.IsNullOrEmpty(filedOrder))
			{
				strSql.Append("Order By ");
				strSql.Append(filedOrder);
			}
			return DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,null).Tables[0];
		}
        /// <summary>
        /// 获得数据列表 包含商品名称与价格
        /// </summary>
        public DataTable GetTable_IncludeNamePrice(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select [CommoditySales].*,[Commodity].CommodityName,[Device].DeviceName ");
            strSql.Append("From ");
            // Access needs the first join in parentheses before a second join can follow. Left
            // Join keeps sales whose commodity or device row is missing, giving null names.
            strSql.Append("([CommoditySales] Left Join [Commodity] ");
            strSql.Append("On [CommoditySales].CommodityID = [Commodity].CommodityID) ");
            strSql.Append("Left Join [Device] ");
            strSql.Append("On [CommoditySales].DeviceID = [Device].DeviceID ");
            // CommodityID and DeviceID exist in more than one joined table, so a strWhere or
            // filedOrder naming them should qualify them with the table name.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append("Where ");
                strSql.Append(strWhere + " ");
            }
            if (!string.IsNullOrEmpty(filedOrder))
            {
                strSql.Append("Order By ");
                strSql.Append(filedOrder);
            }
            return DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, null).Tables[0];
        }
		#endregion
	}
}
