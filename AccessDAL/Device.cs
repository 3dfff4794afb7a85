/*
 * Reads and writes rows of the Device table, moving values between table columns and Model.Device
 * objects through DbHelperAccess. Every query uses OLE DB parameters, which bind by position, so
 * each parameter array must list its values in the order the @names first appear in the SQL text.
 * Edit and EditDeviceInfo update separate column sets: Edit changes the descriptive fields, and
 * EditDeviceInfo changes the status and session fields. Both GetModel overloads fill a model from
 * the first matching row, or return null when no row matches. The table queries append
 * caller-written Where and Order By fragments as they are.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;//Please add references
using DBUtility;
namespace AccessDAL
{
	/// <summary>
	/// 数据访问类:[Device]管理
	/// </summary>
	public class Device
	{
        #region 判断方法
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="DeviceName"></param>
        /// <returns></returns>
        public bool IsExist(string DeviceName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From Device ");
            strSql.Append("Where ");
            strSql.Append("DeviceName = @DeviceName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DeviceName", DeviceName)			};
            // Any count above zero returns true, so one matching row is enough. Two rows with the
            // same name also return true.
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 是否存在 不包括ID 用于修改时查重
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <returns></returns>
        public bool IsExistIDNotName(int DeviceID, string DeviceName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From Device ");
            strSql.Append("Where ");
            // Excluding the row's own ID lets an edit keep its current name. For example, renaming
            // device 5 to the name it already has counts 0 rows. Only another row with that name
            // makes the result true.
            strSql.Append("DeviceID <> @DeviceID ");
            strSql.Append("And ");
            strSql.Append("DeviceName = @DeviceName");
            // The value order DeviceID then DeviceName matches the order of the placeholders in
            // the SQL; swapping one without the other would bind the wrong values.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DeviceID", DeviceID),
                    new OleDbParameter("@DeviceName", DeviceName)			};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        #endregion

        #region 增删改方法
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.Device model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Insert into [Device] ");
			// DeviceID is not in the column list, so the database assigns it. The method returns
			// the value DbHelperAccess.ExecuteNonQuery gives, not the new ID.
			strSql.Append("(DeviceTypeID,DeviceName,DeviceDesc,CreateTime,DeviceStatus) ");
			strSql.Append("Values(@DeviceTypeID,@DeviceName,@DeviceDesc,@CreateTime,@DeviceStatus)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceTypeID", model.DeviceTypeID),
					new OleDbParameter("@DeviceName", model.DeviceName),
					new OleDbParameter("@DeviceDesc", model.DeviceDesc),
					new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@DeviceStatus", model.DeviceStatus)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public int Edit(Model.Device model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Device] ");
            // Only the type, name and description change. DeviceStatus, CreateTime and all session
            // columns keep their stored values.
            strSql.Append("Set DeviceTypeID = @DeviceTypeID,DeviceName = @DeviceName,DeviceDesc = @DeviceDesc ");
            strSql.Append("Where DeviceID = @DeviceID");
            // DeviceID comes last because its placeholder is the last one in the SQL.
            OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceTypeID", model.DeviceTypeID),
					new OleDbParameter("@DeviceName", model.DeviceName),
					new OleDbParameter("@DeviceDesc", model.DeviceDesc),
					new OleDbParameter("@DeviceID", model.DeviceID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int EditDeviceInfo(Model.Device model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("Update [Device] ");
			// Writes the running-session state of one device. DeviceName, DeviceTypeID, DeviceDesc
			// and CreateTime are left as stored.
			strSql.Append("Set DeviceStatus = @DeviceStatus,IsOverdraw = @IsOverdraw,MemberID = @MemberID,MealID = @MealID,StartTime = @StartTime,EndTime = @EndTime,TimeSlots = @TimeSlots,ConsumedTime = @ConsumedTime,PrepaidMoney = @PrepaidMoney,ConsumedMoney = @ConsumedMoney,CountDown = @CountDown ");
			strSql.Append("Where DeviceID = @DeviceID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceStatus", model.DeviceStatus),
					new OleDbParameter("@IsOverdraw", model.IsOverdraw),
					new OleDbParameter("@MemberID", model.MemberID),
					new OleDbParameter("@MealID", model.MealID),
					new OleDbParameter("@StartTime", model.StartTime.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@EndTime", model.EndTime.ToString("yyyy-MM-dd HH:mm:ss")),
					new OleDbParameter("@TimeSlots", model.TimeSlots),
					new OleDbParameter("@ConsumedTime", model.ConsumedTime),
					new OleDbParameter("@PrepaidMoney", model.PrepaidMoney),
					new OleDbParameter("@ConsumedMoney", model.ConsumedMoney),
					new OleDbParameter("@CountDown", model.CountDown),
					new OleDbParameter("@DeviceID", model.DeviceID)};

			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Del(int DeviceID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Delete From [Device] ");
			strSql.Append("Where DeviceID = @DeviceID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceID", DeviceID)			};

			// Returns the value DbHelperAccess.ExecuteNonQuery gives, so a caller can compare it
			// with zero to tell whether a row was removed.
			return DbHelperAccess.ExecuteNonQuery(strSql.ToString(),CommandType.Text, parameters);
		}

		#endregion  成员方法
		#region 获取实体方法
		/// <summary>
		/// 获取实体
		/// </summary>
		public Model.Device GetModel(int DeviceID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From Device ");
			strSql.Append("Where ");
			strSql.Append("DeviceID = @DeviceID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceID", DeviceID)			};
			DataSet ds=DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text, parameters);
			// When no row matches, control skips to the final return and the caller gets null.
			if(ds.Tables[0].Rows.Count > 0)
			{
				Model.Device model=new Model.Device();

				// A null column gives empty text from ToString, so the field keeps its default in
				// the new model instead of being parsed.
				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceID"].ToString()))
				{
					model.DeviceID=int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceTypeID"].ToString()))
				{
					model.DeviceTypeID=int.Parse(ds.Tables[0].Rows[0]["DeviceTypeID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceName"].ToString()))
				{
					model.DeviceName=ds.Tables[0].Rows[0]["DeviceName"].ToString().Trim();
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceDesc"].ToString()))
				{
					model.DeviceDesc=ds.Tables[0].Rows[0]["DeviceDesc"].ToString().Trim();
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CreateTime"].ToString()))
				{
					// This reverses the text format written by Add. Text that DateTime.Parse
					// cannot read throws.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceStatus"].ToString()))
				{
					model.DeviceStatus=ds.Tables[0].Rows[0]["DeviceStatus"].ToString().Trim();
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsOverdraw"].ToString()))
				{
					// Only the trimmed text True sets the flag. Any other non-empty text, such as
					// False, leaves it false.
					model.IsOverdraw=ds.Tables[0].Rows[0]["IsOverdraw"].ToString().Trim()=="True";
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberID"].ToString()))
				{
									model.MemberID=ds.Tables[0].Rows[0]["MemberID"].ToString().Trim();
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealID"].ToString()))
				{
					// Convert.ToInt32 parses the trimmed text, so non-numeric text here throws
					// instead of being skipped.
					model.MealID=Convert.ToInt32(ds.Tables[0].Rows[0]["MealID"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["StartTime"].ToString()))
				{
					model.StartTime=Convert.ToDateTime(ds.Tables[0].Rows[0]["StartTime"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EndTime"].ToString()))
				{
					model.EndTime=Convert.ToDateTime(ds.Tables[0].Rows[0]["EndTime"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TimeSlots"].ToString()))
				{
					model.TimeSlots=ds.Tables[0].Rows[0]["TimeSlots"].ToString().Trim();
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedTime"].ToString()))
				{
					model.ConsumedTime=Convert.ToInt32(ds.Tables[0].Rows[0]["ConsumedTime"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString()))
				{
					// PrepaidMoney and ConsumedMoney are parsed as double from their column text.
					model.PrepaidMoney=Convert.ToDouble(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString().Trim());
				}

				if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString()))
				{
					model.ConsumedMoney=Convert.ToDouble(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString().Trim());
				}

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CountDown"].ToString()))
                {
                    // Unlike the other numeric fields, CountDown converts the raw column value
                    // rather than its trimmed text.
                    model.CountDown = Convert.ToInt32(ds.Tables[0].Rows[0]["CountDown"]);
                }
				return model;
			}
			return null;
		}
        /// <summary>
        /// 获取设备实体 通过设备名
        /// </summary>
        /// <param name="DeviceName"></param>
        /// <returns></returns>
        public Model.Device GetModel(string DeviceName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From Device ");
            strSql.Append("Where ");
            strSql.Append("DeviceName = @DeviceName");
            OleDbParameter[] parameters = {
					new OleDbParameter("@DeviceName", DeviceName)			};
            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameters);
            // If several rows share the name, only the first row returned is mapped. The query
            // gives no order, so which row that is depends on the database.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Model.Device model = new Model.Device();

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceID"].ToString()))
                {
                    // Field mapping is the same as in GetModel(int). A column added to one
                    // overload must be added to the other to keep them in step.
                    model.DeviceID = int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceTypeID"].ToString()))
                {
                    model.DeviceTypeID = int.Parse(ds.Tables[0].Rows[0]["DeviceTypeID"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceName"].ToString()))
                {
                    model.DeviceName = ds.Tables[0].Rows[0]["DeviceName"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceDesc"].ToString()))
                {
                    model.DeviceDesc = ds.Tables[0].Rows[0]["DeviceDesc"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CreateTime"].ToString()))
                {
                    model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["DeviceStatus"].ToString()))
                {
                    model.DeviceStatus = ds.Tables[0].Rows[0]["DeviceStatus"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["IsOverdraw"].ToString()))
                {
                    model.IsOverdraw = ds.Tables[0].Rows[0]["IsOverdraw"].ToString().Trim() == "True";
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MemberID"].ToString()))
                {
                    model.MemberID = ds.Tables[0].Rows[0]["MemberID"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MealID"].ToString()))
                {
                    model.MealID = Convert.ToInt32(ds.Tables[0].Rows[0]["MealID"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["StartTime"].ToString()))
                {
                    model.StartTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["StartTime"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EndTime"].ToString()))
                {
                    model.EndTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["EndTime"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["TimeSlots"].ToString()))
                {
                    model.TimeSlots = ds.Tables[0].Rows[0]["TimeSlots"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedTime"].ToString()))
                {
                    model.ConsumedTime = Convert.ToInt32(ds.Tables[0].Rows[0]["ConsumedTime"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString()))
                {
                    model.PrepaidMoney = Convert.ToDouble(ds.Tables[0].Rows[0]["PrepaidMoney"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString()))
                {
                    model.ConsumedMoney = Convert.ToDouble(ds.Tables[0].Rows[0]["ConsumedMoney"].ToString().Trim());
                }

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CountDown"].ToString()))
                {
                    model.CountDown = Convert.ToInt32(ds.Tables[0].Rows[0]["CountDown"]);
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
		public DataTable GetTable(string strWhere ,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select * From [Device] ");
			// strWhere and filedOrder are appended as given, without the leading keywords. For
			// example, strWhere DeviceStatus = '2' with filedOrder DeviceID gives Select * From
			// [Device] Where DeviceStatus = '2' Order By DeviceID.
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
			// No parameters are passed, so any value in strWhere must be written into the fragment
			// itself.
			return DbHelperAccess.SelectTable(strSql.ToString(),CommandType.Text,null).Tables[0];
		}
        /// <summary>
        /// 获得数据列表 包含设备类型名称
        /// </summary>
        public DataTable GetTable_IncludeDeviceTypeName(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select [Device].*,[DeviceType].DeviceTypeName ");
            strSql.Append("From ");
            // The left join keeps devices whose DeviceTypeID matches no DeviceType row. For those
            // rows, DeviceTypeName is null.
            strSql.Append("[Device] Left Join [DeviceType] ");
            strSql.Append("On [Device].DeviceTypeID = [DeviceType].DeviceTypeID ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append("Where ");
                // DeviceTypeID exists in both joined tables, so a fragment using it must qualify
                // it, as in [Device].DeviceTypeID = 3.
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
