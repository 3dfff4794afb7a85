/*
 * Manages staff accounts in the Access Custodian table: name checks, a login check that matches
 * name and password on one row, inserts, edits, deletes and lookups. As in the commodity class,
 * each query is parameterized SQL run through DbHelperAccess. OleDb binds parameters by position,
 * so each array follows the placeholder order. Single lookups share a private GetModel that takes
 * a params array, which lets the login lookup pass two conditions and the ID lookup one.
 * GetCountByRoleID counts accounts per role, and GetTable_IncludeRoleName left-joins Role so each
 * row also carries RoleName.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;
namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:[Custodian]管理
    /// </summary>
    public class Custodian
    {
        #region 判断方法
        /// <summary>
        /// 是否存在
        /// </summary>
        public bool IsExist(string CustodianName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Custodian] ");
            strSql.Append("Where ");
            // The match is on the whole name only; any count above zero means the name is taken.
            strSql.Append("CustodianName = @CustodianName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CustodianName", CustodianName)};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 是否存在 不包括ID 用于修改时查重
        /// </summary>
        public bool IsExistIDNotName(int CustodianID, string CustodianName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Custodian] ");
            strSql.Append("Where ");
            // Leaving out the given ID lets an account being edited keep its own name, while it
            // still collides with any other account's name.
            strSql.Append("CustodianID <> @CustodianID ");
            strSql.Append("And ");
            strSql.Append("CustodianName = @CustodianName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CustodianID", CustodianID),
                    new OleDbParameter("@CustodianName", CustodianName)};
            // True means some other account already holds the name.
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        /// <summary>
        /// 用户名与密码是否匹配 用于登录
        /// </summary>
        public bool IsExist(string CustodianName, string CustodianPwd)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Custodian] ");
            strSql.Append("Where ");
            // Both conditions must hold on the same row, so a password that belongs to a different
            // account does not match.
            strSql.Append("CustodianName = @CustodianName ");
            strSql.Append("And ");
            strSql.Append("CustodianPwd = @CustodianPwd");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CustodianName", CustodianName),
                    new OleDbParameter("@CustodianPwd", CustodianPwd)};
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters) > 0;
        }
        #endregion

        #region 增删改方法
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.Custodian model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [Custodian] ");
            // CustodianID and LastLoginTime are not inserted; LastLoginTime stays empty until Edit
            // writes it.
            strSql.Append("(RoleID,CustodianName,CustodianPwd,CreateTime) ");
            strSql.Append("Values(@RoleID,@CustodianName,@CustodianPwd,@CreateTime)");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@RoleID", model.RoleID),
                    new OleDbParameter("@CustodianName", model.CustodianName),
                    new OleDbParameter("@CustodianPwd", model.CustodianPwd),
                    new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Edit(Model.Custodian model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [Custodian] ");
            // LastLoginTime is always written from the model. A caller changing only the password
            // must keep the loaded time in the model, or the stored one is replaced. CreateTime is
            // never touched.
            strSql.Append("Set RoleID = @RoleID,CustodianName = @CustodianName,CustodianPwd = @CustodianPwd,LastLoginTime = @LastLoginTime ");
            strSql.Append("Where CustodianID = @CustodianID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@RoleID", model.RoleID),
                    new OleDbParameter("@CustodianName", model.CustodianName),
                    new OleDbParameter("@CustodianPwd", model.CustodianPwd),
                    new OleDbParameter("@LastLoginTime", model.LastLoginTime.ToString("yyyy-MM-dd HH:mm:ss")),
                    new OleDbParameter("@CustodianID", model.CustodianID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Del(int CustodianID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [Custodian] ");
            strSql.Append("Where CustodianID = @CustodianID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@CustodianID", CustodianID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        #endregion

        #region 获取实体方法
        /// <summary>
        /// 获取实体 通过用户名与密码
        /// </summary>
        public Model.Custodian GetModel(string CustodianName, string CustodianPwd)
        {
            // Name comes before password both in the condition text and in the parameter list, as
            // positional binding needs.
            return GetModel("CustodianName = @CustodianName And CustodianPwd = @CustodianPwd",
                new OleDbParameter("@CustodianName", CustodianName),
                new OleDbParameter("@CustodianPwd", CustodianPwd));
        }
        /// <summary>
        /// 获取实体 通过编号
        /// </summary>
        public Model.Custodian GetModel(int CustodianID)
        {
            return GetModel("CustodianID = @CustodianID", new OleDbParameter("@CustodianID", CustodianID));
        }
        /// <summary>
        /// 获取符合条件的第一条实体
        /// </summary>
        private Model.Custodian GetModel(string strWhere, params OleDbParameter[] parameters)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Custodian] ");
            strSql.Append("Where ");
            strSql.Append(strWhere);
            // With no matching row the method returns null, so a wrong login yields null instead
            // of an exception.
            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                Model.Custodian model = new Model.Custodian();
                DataRow row = ds.Tables[0].Rows[0];
                // Each column is set only if its text is non-empty. A DBNull column, such as
                // LastLoginTime on an account never edited, therefore leaves the model's default.
                if (!string.IsNullOrEmpty(row["CustodianID"].ToString()))
                {
                    model.CustodianID = int.Parse(row["CustodianID"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["RoleID"].ToString()))
                {
                    model.RoleID = int.Parse(row["RoleID"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["CustodianName"].ToString()))
                {
                    model.CustodianName = row["CustodianName"].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(row["CustodianPwd"].ToString()))
                {
                    model.CustodianPwd = row["CustodianPwd"].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(row["CreateTime"].ToString()))
                {
                    // DateTime.Parse reads back the seconds-precision text written by Add and
                    // Edit, using the current culture.
                    model.CreateTime = DateTime.Parse(row["CreateTime"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(row["LastLoginTime"].ToString()))
                {
                    model.LastLoginTime = DateTime.Parse(row["LastLoginTime"].ToString().Trim());
                }
                return model;
            }
            return null;
        }
        #endregion

        #region 获取表方法
        /// <summary>
        /// 获取某角色的管理员数
        /// </summary>
        public int GetCountByRoleID(int RoleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Count(*) From [Custodian] ");
            strSql.Append("Where ");
            strSql.Append("RoleID = @RoleID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@RoleID", RoleID)};
            // Returns the raw count, which is 0 when no account has that role.
            return DbHelperAccess.ExecuteScalar(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [Custodian] ");
            // An empty or null strWhere or filedOrder skips its clause; non-empty text is inserted
            // verbatim.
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
            // Nothing is bound, so any values in strWhere appear inline.
            return DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, null).Tables[0];
        }
        /// <summary>
        /// 获得数据列表 包含角色名称
        /// </summary>
        public DataTable GetTable_IncludeRoleName(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select [Custodian].*,[Role].RoleName ");
            strSql.Append("From ");
            // The left join keeps accounts whose RoleID has no Role row; their RoleName comes back
            // as DBNull.
            strSql.Append("[Custodian] Left Join [Role] ");
            strSql.Append("On [Custodian].RoleID = [Role].RoleID ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                // Columns present in both tables, such as RoleID, need a table prefix in strWhere
                // and filedOrder to avoid an ambiguous-name error.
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
