/*
 * Stores and reads rows of the [DeviceType] table in an Access database through the DbHelperAccess
 * helper. Each method builds its SQL in a StringBuilder and passes values as OleDb parameters. The
 * two IsExist overloads check whether a name is already used: one for a new row, and one that
 * ignores the row being edited, so callers can check before Add or Edit. GetModel maps the first
 * matching row onto a Model.DeviceType and returns null when nothing matches. GetTable returns
 * whole rows filtered and ordered by SQL fragments the caller supplies, and no state is kept
 * between calls.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.OleDb;
using DBUtility;

namespace AccessDAL
{
    public class DeviceType
    {
        /// <summary>
        /// Counts rows whose name equals DeviceTypeName and returns true when the count is above
        /// zero, so a caller can refuse to Add a duplicate name.
        /// </summary>
        public bool IsExist(string DeviceTypeName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From [DeviceType] ");
            sql.Append("Where ");
            sql.Append("DeviceTypeName = @DeviceTypeName");

            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeName",DeviceTypeName)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// Runs the same count as the one-argument overload but skips the row with DeviceTypeID, so
        /// an edit that keeps its own name is not a clash. Example: saving row 5, named X, as X
        /// counts 0 and returns false; if row 8 is also named X, the count is 1 and it returns
        /// true.
        /// </summary>
        public bool IsExist(int DeviceTypeID, string DeviceTypeName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From [DeviceType] ");
            sql.Append("Where ");
            sql.Append("DeviceTypeID <> @DeviceTypeID ");
            sql.Append("And ");
            sql.Append("DeviceTypeName = @DeviceTypeName");

            // OLE DB binds parameters by position rather than by name, so this array must list the
            // ID first and then the name, the order the placeholders appear in the SQL.
            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeID",DeviceTypeID),
                                    new OleDbParameter("@DeviceTypeName",DeviceTypeName)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// Inserts one row and passes back the integer result of DbHelperAccess.ExecuteNonQuery.
        /// DeviceTypeID is not in the column list, so the model's DeviceTypeID value is ignored.
        /// </summary>
        public int Add(Model.DeviceType model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Insert into [DeviceType] ");
            sql.Append("(DeviceTypeName,DeviceTypeDesc,DeviceTypeAImg,DeviceTypeBImg,CreateTime) ");
            sql.Append("Values(@DeviceTypeName,@DeviceTypeDesc,@DeviceTypeAImg,@DeviceTypeBImg,@CreateTime)");

            // CreateTime is sent as text in year-month-day hour:minute:second form with a 24-hour
            // clock, so 2:05 PM is written with 14:05:00.
            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeName",model.DeviceTypeName),
                                    new OleDbParameter("@DeviceTypeDesc",model.DeviceTypeDesc),
                                    new OleDbParameter("@DeviceTypeAImg",model.DeviceTypeAImg),
                                    new OleDbParameter("@DeviceTypeBImg", model.DeviceTypeBImg),
                                    new OleDbParameter("@CreateTime",model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Overwrites the name, description and both image columns of the row matching
        /// model.DeviceTypeID; CreateTime keeps the value stored at insert.
        /// </summary>
        public int Edit(Model.DeviceType model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update [DeviceType] ");
            sql.Append("Set DeviceTypeName = @DeviceTypeName,DeviceTypeDesc = @DeviceTypeDesc,DeviceTypeAImg=@DeviceTypeAImg,DeviceTypeBImg=@DeviceTypeBImg ");
            sql.Append("Where DeviceTypeID = @DeviceTypeID");

            // The ID comes last because its placeholder is last in the statement; with positional
            // binding, reordering this array would write values into the wrong columns.
            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeName",model.DeviceTypeName),
                                    new OleDbParameter("@DeviceTypeDesc",model.DeviceTypeDesc),
                                    new OleDbParameter("@DeviceTypeAImg",model.DeviceTypeAImg),
                                    new OleDbParameter("@DeviceTypeBImg", model.DeviceTypeBImg),
                                    new OleDbParameter("@DeviceTypeID",model.DeviceTypeID)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Deletes by ID and passes back the helper's integer result; an ID with no row matches
        /// nothing.
        /// </summary>
        public int Del(int DeviceTypeID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Delete From [DeviceType] ");
            sql.Append("Where DeviceTypeID = @DeviceTypeID");

            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeID",DeviceTypeID)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Loads one device type by ID, returning null when no row matches, otherwise a new model
        /// filled from Rows[0] only.
        /// </summary>
        public Model.DeviceType GetModel(int DeviceTypeID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [DeviceType] ");
            sql.Append("Where ");
            sql.Append("DeviceTypeID = @DeviceTypeID");

            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeID",DeviceTypeID)
                                    };
            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text, param).Tables[0];

            Model.DeviceType model = new Model.DeviceType();
            if (dt.Rows.Count > 0)
            {
                // A database null turns into an empty string through ToString, so each check skips
                // null columns and leaves that property at its default instead of reaching
                // Convert, which cannot convert DBNull.
                if (dt.Rows[0]["DeviceTypeID"] != null && dt.Rows[0]["DeviceTypeID"].ToString() != "")
                {
                    model.DeviceTypeID = Convert.ToInt32(dt.Rows[0]["DeviceTypeID"]);
                }
                if (dt.Rows[0]["DeviceTypeName"] != null && dt.Rows[0]["DeviceTypeName"].ToString() != "")
                {
                    model.DeviceTypeName = dt.Rows[0]["DeviceTypeName"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeDesc"] != null && dt.Rows[0]["DeviceTypeDesc"].ToString() != "")
                {
                    model.DeviceTypeDesc = dt.Rows[0]["DeviceTypeDesc"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeAImg"] != null && dt.Rows[0]["DeviceTypeAImg"].ToString() != "")
                {
                    model.DeviceTypeAImg = dt.Rows[0]["DeviceTypeAImg"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeBImg"] != null && dt.Rows[0]["DeviceTypeBImg"].ToString() != "")
                {
                    model.DeviceTypeBImg = dt.Rows[0]["DeviceTypeBImg"].ToString();
                }
                if (dt.Rows[0]["CreateTime"] != null && dt.Rows[0]["CreateTime"].ToString() != "")
                {
                    model.CreateTime = Convert.ToDateTime(dt.Rows[0]["CreateTime"]);
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same mapping as the ID overload but matches on name. If several rows share the
        /// name, only the first row the query returns is mapped, and no Order By fixes which one
        /// that is.
        /// </summary>
        public Model.DeviceType GetModel(string DeviceTypeName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [DeviceType] ");
            sql.Append("Where ");
            sql.Append("DeviceTypeName = @DeviceTypeName");

            OleDbParameter[] param ={
                                    new OleDbParameter("@DeviceTypeName",DeviceTypeName)
                                    };
            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text, param).Tables[0];

            Model.DeviceType model = new Model.DeviceType();
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["DeviceTypeID"] != null && dt.Rows[0]["DeviceTypeID"].ToString() != "")
                {
                    model.DeviceTypeID = Convert.ToInt32(dt.Rows[0]["DeviceTypeID"]);
                }
                if (dt.Rows[0]["DeviceTypeName"] != null && dt.Rows[0]["DeviceTypeName"].ToString() != "")
                {
                    model.DeviceTypeName = dt.Rows[0]["DeviceTypeName"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeDesc"] != null && dt.Rows[0]["DeviceTypeDesc"].ToString() != "")
                {
                    model.DeviceTypeDesc = dt.Rows[0]["DeviceTypeDesc"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeAImg"] != null && dt.Rows[0]["DeviceTypeAImg"].ToString() != "")
                {
                    model.DeviceTypeAImg = dt.Rows[0]["DeviceTypeAImg"].ToString();
                }
                if (dt.Rows[0]["DeviceTypeBImg"] != null && dt.Rows[0]["DeviceTypeBImg"].ToString() != "")
                {
                    model.DeviceTypeBImg = dt.Rows[0]["DeviceTypeBImg"].ToString();
                }
                if (dt.Rows[0]["CreateTime"] != null && dt.Rows[0]["CreateTime"].ToString() != "")
                {
                    model.CreateTime = Convert.ToDateTime(dt.Rows[0]["CreateTime"]);
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every column of [DeviceType]. strWhere is appended after Where and filedOrder
        /// after Order By exactly as given, and a null or empty value drops that clause. Example:
        /// "DeviceTypeID &gt; 3" and "CreateTime Desc" give Select * From [DeviceType] Where
        /// DeviceTypeID &gt; 3 Order By CreateTime Desc.
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [DeviceType] ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
                // The trailing space keeps the Where text apart from a following Order By.
                sql.Append(strWhere + " ");
            }
            if (!string.IsNullOrEmpty(filedOrder))
            {
                sql.Append("Order By ");
                sql.Append(filedOrder);
            }
            return DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];
        }
    }
}
