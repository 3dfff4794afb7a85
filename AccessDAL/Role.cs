/*
 * Reads and writes the [Role] table in the Access database through DbHelperAccess. IsExist checks
 * a name before Add or Edit, GetModel maps a single row and GetTable lists rows using raw SQL
 * fragments. No state is held between calls.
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
    public class Role
    {
        /// <summary>
        /// True when any role already has RoleName, for checking before Add.
        /// </summary>
        public bool IsExist(string RoleName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From [Role] ");
            sql.Append("Where ");
            sql.Append("RoleName = @RoleName");

            OleDbParameter[] param ={
                                    new OleDbParameter("@RoleName",RoleName)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// Skips the row RoleID itself, so saving a role under its current name is not reported as
        /// a duplicate; any other row with that name makes the result true.
        /// </summary>
        public bool IsExist(int RoleID, string RoleName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From [Role] ");
            sql.Append("Where ");
            sql.Append("RoleID <> @RoleID ");
            sql.Append("And ");
            sql.Append("RoleName = @RoleName");

            OleDbParameter[] param ={
                                    new OleDbParameter("@RoleID",RoleID),
                                    new OleDbParameter("@RoleName",RoleName)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// RoleID is not among the inserted columns, so the model's RoleID is ignored. CreateTime
        /// is sent as text in year-month-day 24-hour form.
        /// </summary>
        public int Add(Model.Role model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Insert into [Role] ");
            sql.Append("(RoleName,RoleDesc,CreateTime) ");
            sql.Append("Values(@RoleName,@RoleDesc,@CreateTime)");

            OleDbParameter[] param ={
                                    new OleDbParameter("@RoleName",model.RoleName),
                                    new OleDbParameter("@RoleDesc",model.RoleDesc),
                                    new OleDbParameter("@CreateTime",model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Changes only the name and description, so CreateTime stays as inserted. Parameters are
        /// listed in placeholder order because OLE DB binds them by position.
        /// </summary>
        public int Edit(Model.Role model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update [Role] ");
            sql.Append("Set RoleName = @RoleName,RoleDesc = @RoleDesc ");
            sql.Append("Where RoleID = @RoleID");

            OleDbParameter[] param ={
                                    new OleDbParameter("@RoleName",model.RoleName),
                                    new OleDbParameter("@RoleDesc",model.RoleDesc),
                                    new OleDbParameter("@RoleID",model.RoleID)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Removes the role with this ID; no other table is touched here.
        /// </summary>
        public int Del(int RoleID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Delete From [Role] ");
            sql.Append("Where RoleID = @RoleID");

            OleDbParameter[] param ={
                                    new OleDbParameter("@RoleID",RoleID)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// The ID is written into the SQL text as digits and no parameters are passed. Returns null
        /// when no row matches, otherwise the first row mapped onto a new model.
        /// </summary>
        public Model.Role GetModel(int RoleID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [Role] ");
            sql.Append("Where RoleID = " + RoleID);
            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            Model.Role model = new Model.Role();
            if (dt.Rows.Count > 0)
            {
                // Null columns become empty strings through ToString, so they are skipped and the
                // property keeps its default.
                if (dt.Rows[0]["RoleID"] != null && dt.Rows[0]["RoleID"].ToString() != "")
                {
                    model.RoleID = Convert.ToInt32(dt.Rows[0]["RoleID"]);
                }
                if (dt.Rows[0]["RoleName"] != null && dt.Rows[0]["RoleName"].ToString() != "")
                {
                    model.RoleName = dt.Rows[0]["RoleName"].ToString();
                }
                if (dt.Rows[0]["RoleDesc"] != null && dt.Rows[0]["RoleDesc"].ToString() != "")
                {
                    model.RoleDesc = dt.Rows[0]["RoleDesc"].ToString();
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
        /// strWhere and filedOrder are appended verbatim after Where and Order By. A null or empty
        /// value leaves that clause out, so both empty returns every role in the order the database
        /// gives.
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [Role] ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql.Append("Where ");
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
