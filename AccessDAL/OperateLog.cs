/*
 * Records, clears and lists entries in the Access OperateLog table. Add stores the module name, a
 * description and the time, which goes in as text to whole seconds. Delete removes one entry by
 * ID, DeleteAll empties the table with a single statement, and GetTable appends caller-supplied
 * filter and order text verbatim.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;
namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:[OperateLog]管理
    /// </summary>
    public class OperateLog
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.OperateLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [OperateLog] ");
            strSql.Append("(ModelName,OperateDesc,CreateTime) ");
            // OperateLogID is not inserted, so its value comes from the database.
            strSql.Append("Values(@ModelName,@OperateDesc,@CreateTime)");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@ModelName", model.ModelName),
                    new OleDbParameter("@OperateDesc", model.OperateDesc),
                    new OleDbParameter("@CreateTime", model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"))};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int OperateLogID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete From [OperateLog] ");
            strSql.Append("Where OperateLogID = @OperateLogID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@OperateLogID", OperateLogID)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 删除所有数据
        /// </summary>
        public int DeleteAll()
        {
            StringBuilder strSql = new StringBuilder();
            // With no Where clause every row is removed, and null parameters are passed because
            // nothing is bound.
            strSql.Append("Delete From [OperateLog]");

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, null);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select * From [OperateLog] ");
            // An empty or null strWhere or filedOrder skips that clause, so two empty strings
            // return all rows unsorted.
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
            // Values in strWhere are part of the text, so string values need their own quotes, as
            // the tests write them.
            return DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, null).Tables[0];
        }
    }
}
