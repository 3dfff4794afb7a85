/*
 * Reads and updates named settings in the Access GlobalSet table, where each GlobalName row holds
 * a text GlobalValue. Edit only updates and never inserts, so a name with no row changes nothing.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
using DBUtility;
namespace AccessDAL
{
    /// <summary>
    /// 数据访问类:[GlobalSet]管理
    /// </summary>
    public class GlobalSet
    {
        /// <summary>
        /// 更新一项设置
        /// </summary>
        public int Edit(string GlobalName, string GlobalValue)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update [GlobalSet] ");
            strSql.Append("Set GlobalValue = @GlobalValue ");
            // The match is on the exact GlobalName text, such as an enum member's ToString() in
            // the tests.
            strSql.Append("Where GlobalName = @GlobalName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@GlobalValue", GlobalValue),
                    new OleDbParameter("@GlobalName", GlobalName)};

            return DbHelperAccess.ExecuteNonQuery(strSql.ToString(), CommandType.Text, parameters);
        }
        /// <summary>
        /// 通过设置名获取设置值
        /// </summary>
        public string GetValueByName(string GlobalName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select GlobalValue From [GlobalSet] ");
            strSql.Append("Where GlobalName = @GlobalName");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@GlobalName", GlobalName)};
            DataSet ds = DbHelperAccess.SelectTable(strSql.ToString(), CommandType.Text, parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull value also comes back as an empty string, since DBNull.ToString() is
                // empty. Only a missing name returns null, and the test of the unset shop name
                // relies on this.
                return ds.Tables[0].Rows[0]["GlobalValue"].ToString();
            }
            return null;
        }
    }
}
