/*
 * Reads and writes rows of the Access table ConsumptionLog through the DbHelperAccess helper,
 * mapping them to and from Model.ConsumptionLog. Every method builds its SQL text in a
 * StringBuilder, packs values into OleDbParameter objects and hands both to one helper call.
 * Writes return the helper's ExecuteNonQuery result unchanged, GetModel turns the first matching
 * row into a model (or null), and GetTable returns a raw DataTable for the caller to filter and
 * sort. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;//Please add references
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:ConsumptionLog
	/// </summary>
	public class ConsumptionLog
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.ConsumptionLog model)
		{
			// ConsumptionLogID is absent from the column list but GetModel reads it back, so the
			// table itself supplies that key on insert.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into [ConsumptionLog] ");
			strSql.Append("(DeviceID,DeviceMergeID,IsOverdraw,MemberID,MealID,StartTime,ConsumedTime,PrepaidMoney,ConsumedMoney,CommodityMoney,EndTime,Total,Receipt) ");
			strSql.Append("Values(@DeviceID,@DeviceMergeID,@IsOverdraw,@MemberID,@MealID,@StartTime,@ConsumedTime,@PrepaidMoney,@ConsumedMoney,@CommodityMoney,@EndTime,@Total,@Receipt)");
			// OleDb binds parameters by position rather than by name, so this array must follow
			// the order of the Values placeholders. StartTime and EndTime are sent as "yyyy-MM-dd
			// HH:mm:ss" text, for example 2020-01-02 13:05:00, while ConsumedTime and the money
			// fields go as their model values.
			OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceID", model.DeviceID),
					new OleDbParameter("@DeviceMergeID", model.DeviceMergeID),
					new OleDbParameter("@IsOverdraw", model.IsOverdraw),
					new OleDbParameter("@MemberID", model.MemberID),
					new OleDbParameter("@MealID", model.MealID),
					new OleDbParameter("@StartTime", model.StartTime.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@ConsumedTime", model.ConsumedTime),
					new OleDbParameter("@PrepaidMoney", model.PrepaidMoney),
					new OleDbParameter("@ConsumedMoney", model.ConsumedMoney),
					new OleDbParameter("@CommodityMoney", model.CommodityMoney),
					new OleDbParameter("@EndTime", model.EndTime.ToString("yyyy-MM-dd HH:mm:ss")),
                    new OleDbParameter("@Total", model.Total),
					new OleDbParameter("@Receipt", model.Receipt)};

			// The helper's return value is passed straight back to the caller without any check
			// here.
			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text,parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int ConsumptionLogID)
		{
            // Removes only the row whose ConsumptionLogID matches; an unknown id changes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [ConsumptionLog] ");
            strSql.Append("Where ConsumptionLogID = @ConsumptionLogID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ConsumptionLogID", ConsumptionLogID)			};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public int DeleteAll()
        {
            // With no Where clause this statement clears every row of the table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [ConsumptionLog]");

            // There are no placeholders, so null is passed in place of a parameter array.
            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, null);
        }
		/// <summary>
		/// 合并消费记录设备号更新
		/// </summary>
		public int EditDeviceMergeID(int OldDeviceID, int NewDeviceID)
        {
            // Rewrites every row whose DeviceMergeID equals OldDeviceID. For example, old 3 and
            // new 5 move all rows merged under 3 to 5, while rows with other merge ids stay as
            // they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [ConsumptionLog] ");
            strSql.Append("Set DeviceMergeID = @NewDeviceID ");
            strSql.Append("Where DeviceMergeID = @OldDeviceID");
            // New comes before old here because the Set placeholder precedes the Where placeholder
            // in the SQL, and OleDb matches parameters by position.
            OleDbParameter[] parameters = {
					new OleDbParameter("@NewDeviceID", NewDeviceID),
					new OleDbParameter("@OldDeviceID", OldDeviceID)			};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.ConsumptionLog GetModel(int ConsumptionLogID)
		{
			
			// Returns a fully mapped model for the given id, or null when no row matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From ConsumptionLog ");
			strSql.Append("Where ");
			strSql.Append("ConsumptionLogID = @ConsumptionLogID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ConsumptionLogID", ConsumptionLogID)			};

            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameters);
			// An empty result yields null, so callers must test for null before using the model.
			if(ds.Tables[0].Rows.Count > 0)
			{
				Model.ConsumptionLog model=new Model.ConsumptionLog();
				// DBNull.Value.ToString() gives an empty string, so a null column skips its
				// assignment and the model keeps its own default. int.Parse throws on text that is
				// not an integer.
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumptionLogID"].ToString()))
				{
					model.ConsumptionLogID=int.Parse(ds.Tables[0].Rows[0]["ConsumptionLogID"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceID"].ToString()))
				{
					model.DeviceID=int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString().Trim());
				}
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceMergeID"].ToString()))
                {
                    model.DeviceMergeID = int.Parse(ds.Tables[0].Rows[0]["DeviceMergeID"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsOverdraw"].ToString()))
				{
					// A bool column converts to "True" or "False", so any other non-empty text
					// also ends as false.
					if(ds.Tables[0].Rows[0]["IsOverdraw"].ToString().Trim()=="True")
					{
						model.IsOverdraw=true;
					}
					else
					{
						model.IsOverdraw=false;
					}
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberID"].ToString()))
				{
					model.MemberID=ds.Tables[0].Rows[0]["MemberID"].ToString().Trim();
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealID"].ToString()))
				{
					model.MealID=int.Parse(ds.Tables[0].Rows[0]["MealID"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["StartTime"].ToString()))
				{
					// DateTime.Parse and double.Parse below use the current culture, which must be
					// able to read the stored text form.
					model.StartTime=DateTime.Parse(ds.Tables[0].Rows[0]["StartTime"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedTime"].ToString()))
				{
					model.ConsumedTime=int.Parse(ds.Tables[0].Rows[0]["ConsumedTime"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString()))
				{
					model.PrepaidMoney=double.Parse(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString()))
				{
					model.ConsumedMoney=double.Parse(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString().Trim());
				}
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CommodityMoney"].ToString()))
                {
                    model.CommodityMoney = double.Parse(ds.Tables[0].Rows[0]["CommodityMoney"].ToString().Trim());
                }
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EndTime"].ToString()))
				{
					model.EndTime=Convert.ToDateTime(ds.Tables[0].Rows[0]["EndTime"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Total"].ToString()))
				{
					model.Total=double.Parse(ds.Tables[0].Rows[0]["Total"].ToString().Trim());
				}
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Receipt"].ToString()))
				{
					model.Receipt=ds.Tables[0].Rows[0]["Receipt"].ToString().Trim();
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetTable(string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From [ConsumptionLog] ");
			// strWhere and filedOrder are pasted into the SQL verbatim, so they must be valid
			// Access SQL with literals already quoted. For example, "MemberID = '001'" and
			// "StartTime Desc" give "Select * From [ConsumptionLog] Where MemberID = '001' Order
			// By StartTime Desc". A null or empty argument drops that clause.
			if(!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append("Where ");
				strSql.Append(strWhere+" ");
			}
			if(!string.IsNullOrEmpty(filedOrder))
			{
				strSql.Append("Order By ");
				strSql.Append(filedOrder );
			}
			// Only the first table of the returned DataSet is used; null is passed because the
			// text carries no placeholders.
			return DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,null).Tables[0];
		}

	}
}
