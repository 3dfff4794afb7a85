/*
 * Reads and writes role-to-tool permission rows in an Access database through DbHelperAccess. Each
 * method builds its SQL in a StringBuilder. It then either runs it with ExecuteNonQuery and
 * returns that count, or runs it with SelectTable and reads the first table of the DataSet. No
 * state is kept, so calls can come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;//Please add references
using DBUtility;
namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:[Authority]管理
    /// </summary>
    public class Authority
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.Authority model)
        {
            // The OLE DB provider binds parameters by position, not by name, so the array below
            // must follow the placeholder order in the Values clause.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [Authority] ");
            strSql.Append("([RoleID],[ToolID],[Read],[Write]) ");
            strSql.Append("Values(@RoleID,@ToolID,@Read,@Write)");
            // Read and Write are booleans on the model and are stored as 1 or 0 through
            // Convert.ToInt32.
            OleDbParameter[] parameters = {
					new OleDbParameter("@RoleID", model.RoleID),
                    new OleDbParameter("@ToolID", model.ToolID),
                    new OleDbParameter("@Read", Convert.ToInt32(model.Read)),
					new OleDbParameter("@Write", Convert.ToInt32(model.Write))};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Edit(Model.Authority model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Authority] ");
            strSql.Append("SET [RoleID]=@RoleID,[ToolID]=@ToolID,[Read]=@Read,[Write]=@Write ");
            strSql.Append("Where AuthorityID=@AuthorityID");
            // @AuthorityID comes last because positional binding must follow the order of the
            // placeholders in the SET and Where clauses.
            OleDbParameter[] parameters = {
					new OleDbParameter("@RoleID", model.RoleID),
                    new OleDbParameter("@ToolID", model.ToolID),
                    new OleDbParameter("@Read", Convert.ToInt32(model.Read)),
					new OleDbParameter("@Write", Convert.ToInt32(model.Write)),
                    new OleDbParameter("@AuthorityID", model.AuthorityID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 是否有此模块的可写权限
        /// </summary>
        public bool IsWrite(string RoleID, string ToolID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Authority] ");
            strSql.Append("Where RoleID = @RoleID And ToolID = @ToolID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@RoleID", RoleID),
                    new OleDbParameter("@ToolID", ToolID)			};
            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is checked. A yes/no column prints as "True" or
                // "False", so any other text, including the empty string from DBNull, means no
                // write access.
                if (ds.Tables[0].Rows[0]["Write"].ToString() == "True")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A RoleID and ToolID pair with no row counts as no write access.
                return false;
            }

        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Del(int RoleID)
        {
            // The filter is RoleID, so every permission row of that role is removed in one call; a
            // role with no rows affects none.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [Authority] ");
            strSql.Append("Where RoleID = @RoleID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@RoleID", RoleID)			};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Authority] ");
            // strWhere and filedOrder are pasted in as raw SQL text with no parameters; null or
            // empty leaves out that clause.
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
    }
}
