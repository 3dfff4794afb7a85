/*************************************************
 * 功能：Access数据库相关操作的公共类
 *       包括增删改查以及执行sql语句
*************************************************/
using System;
using System.Data;
using System.Data.OleDb;

namespace DBUtility
{
    /// <summary>
    /// Every public method follows the same sequence: it builds a new connection and command, hands
    /// both to PrepareCommand (which opens the connection), runs a single statement, and lets the
    /// using blocks close both objects. No connection is kept between calls, so each call opens and
    /// closes the database file. Callers choose text or stored-procedure execution through cmdtype
    /// and pass OleDb parameters positionally.
    /// </summary>
    public abstract class DbHelperAccess
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static readonly string ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\Data\\lorvalio.dat;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";

        #region 执行简单SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="strsql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(string strsql, CommandType cmdtype, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    // PrepareCommand opens the connection, so it has to run before any Execute or
                    // Fill call. If the open fails, the exception leaves this method before the
                    // try block is entered.
                    PrepareCommand(conn, cmd, cmdtype, strsql, parameters);
                    try
                    {
                        // The result is the number of rows that an INSERT, UPDATE or DELETE
                        // affected. For other statement kinds the provider returns -1.
                        return cmd.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        // Only OleDbException is caught here. Any other exception, such as an
                        // invalid cast, propagates to the caller without passing through this
                        // handler.
                        throw ex;
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（int）。
        /// </summary>
        /// <param name="strsql">计算查询结果语句</param>
        /// <returns>查询结果（int），无结果或为空时为0。</returns>
        public static int ExecuteScalar(string strsql,CommandType cmdtype,params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    PrepareCommand(conn, cmd, cmdtype, strsql, parameters);
                    try
                    {
                        // ExecuteScalar reads the first column of the first row and returns null
                        // when there are no rows.
                        object result = cmd.ExecuteScalar();
                        // If there are no rows, Convert.ToInt32(null) gives 0, and a DBNull result
                        // is mapped to 0 by the test. A decimal such as 3.6 is rounded to 4. A
                        // non-numeric text value throws FormatException, which this handler does
                        // not catch.
                        return Convert.IsDBNull(result) ? 0 : Convert.ToInt32(result);
                    }
                    catch (OleDbException ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
            }
        }
        
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="strsql">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet SelectTable(string strsql,CommandType cmdtype,params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    PrepareCommand(conn, cmd, cmdtype, strsql, parameters);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    DataSet ds = new DataSet();
                    try
                    {
                        // Fill names the resulting table "table", so callers can read it either as
                        // Tables["table"] or as Tables[0].
                        da.Fill(ds, "table");
                        return ds;
                    }
                    catch (OleDbException ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="strsql">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet SelectTable(int startRecord, int maxRecords, string strsql, CommandType cmdtype, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection())
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    PrepareCommand(conn, cmd, cmdtype, strsql, parameters);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    DataSet ds = new DataSet();
                    try
                    {
                        // The adapter still reads rows from the start of the result and skips the
                        // first startRecord rows on the client side. For example, with startRecord
                        // 20 and maxRecords 10 it keeps the zero-based rows 20 through 29. A
                        // maxRecords of 0 keeps every row after startRecord.
                        da.Fill(ds, startRecord, maxRecords, "table");
                        return ds;
                    }
                    catch (OleDbException ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
            }
        }
        #endregion

        #region 创建命令
        /// <summary>
        /// 创建命令
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="cmd">命令对象</param>
        /// <param name="cmdtype">命令类型</param>
        /// <param name="strsql">SQL语句</param>
        /// <param name="parameters">命令参数</param>
        private static void PrepareCommand(OleDbConnection conn, OleDbCommand cmd, CommandType cmdtype, string strsql, params OleDbParameter[] parameters)
        {
            // Callers always pass a newly created connection, so the connection string is set here
            // for each call, before Open.
            conn.ConnectionString = ConnStr;
            if (conn.State != ConnectionState.Open) conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = strsql;
            cmd.CommandType = cmdtype;
            if (parameters != null)
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    // A parameter whose Value is null counts as having no value, so it is replaced
                    // with DBNull to send SQL NULL. Output and return-value parameters are left
                    // untouched. The caller's parameter object is changed in place.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;

                    }
                    // The OleDb provider binds parameters by position, so with text commands the
                    // order of the array must match the order of the ? placeholders, whatever the
                    // parameter names are.
                    cmd.Parameters.Add(parameter);
                }
            }
        }
        #endregion
    }
}
