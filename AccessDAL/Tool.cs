/*
 * Reads and updates rows of the [Tool] table through DbHelperAccess; there is no insert or delete,
 * only renaming, reordering, single-row loading and listing. IsExist reports whether another tool
 * already uses a name, which callers can check before EditToolName.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using DBUtility;
using Model;

namespace AccessDAL
{
    public class Tool
    {
        /// <summary>
        /// Counts tools other than ToolID whose name equals ToolName; true means the rename would
        /// duplicate a name already in use.
        /// </summary>
        public bool IsExist(int ToolID, string ToolName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select Count(*) From [Tool] ");
            sql.Append("Where ");
            sql.Append("ToolID <> @ToolID ");
            sql.Append("And ");
            sql.Append("ToolName = @ToolName");

            OleDbParameter[] param ={
                                    new OleDbParameter("@ToolID",ToolID),
                                    new OleDbParameter("@ToolName",ToolName)
                                    };
            return DbHelperAccess.ExecuteScalar(sql.ToString(), CommandType.Text, param) > 0;
        }

        /// <summary>
        /// Changes only ToolName of one row. The name parameter is listed first to match its
        /// placeholder, since OLE DB binds by position.
        /// </summary>
        public int EditToolName(int ToolID, string ToolName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update [Tool] ");
            sql.Append("Set ");
            sql.Append("ToolName = @ToolName ");
            sql.Append("Where ");
            sql.Append("ToolID = @ToolID ");

            OleDbParameter[] param ={
                                    new OleDbParameter("@ToolName",ToolName),
                                    new OleDbParameter("@ToolID",ToolID)
                                    };
            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// Sets the OrderNum of one tool; no other row is renumbered, so keeping positions distinct
        /// is up to the caller.
        /// </summary>
        public int EditOrderNum(int ToolID, int OrderNum)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Update [Tool] ");
            sql.Append("Set ");
            sql.Append("OrderNum = @OrderNum ");
            sql.Append("Where ");
            sql.Append("ToolID = @ToolID ");

            OleDbParameter[] param ={
                                    new OleDbParameter("@OrderNum",OrderNum),
                                    new OleDbParameter("@ToolID",ToolID)
                                    };

            return DbHelperAccess.ExecuteNonQuery(sql.ToString(), CommandType.Text, param);
        }

        /// <summary>
        /// ToolID is written into the SQL text directly. Returns null when no row matches,
        /// otherwise the first row mapped onto a new model.
        /// </summary>
        public Model.Tool GetModel(int ToolID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [Tool] ");
            sql.Append("Where ToolID = " + ToolID);
            DataTable dt = DbHelperAccess.SelectTable(sql.ToString(), CommandType.Text).Tables[0];

            Model.Tool model = new Model.Tool();
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["ToolID"] != null && dt.Rows[0]["ToolID"].ToString() != "")
                {
                    model.ToolID = Convert.ToInt32(dt.Rows[0]["ToolID"]);
                }
                if (dt.Rows[0]["ToolName"] != null && dt.Rows[0]["ToolName"].ToString() != "")
                {
                    model.ToolName = dt.Rows[0]["ToolName"].ToString();
                }
                if (dt.Rows[0]["ToolImg"] != null && dt.Rows[0]["ToolImg"].ToString() != "")
                {
                    model.ToolImg = dt.Rows[0]["ToolImg"].ToString();
                }
                // ParentID and OrderNum are converted from their string form. A null column yields
                // an empty string and is skipped, leaving the property at its default.
                if (dt.Rows[0]["ParentID"] != null && dt.Rows[0]["ParentID"].ToString() != "")
                {
                    model.ParentID = Convert.ToInt32(dt.Rows[0]["ParentID"].ToString());
                }
                if (dt.Rows[0]["OrderNum"] != null && dt.Rows[0]["OrderNum"].ToString() != "")
                {
                    model.OrderNum = Convert.ToInt32(dt.Rows[0]["OrderNum"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lists all tool columns, with the where and order fragments appended verbatim and dropped
        /// when null or empty. Example: filedOrder "OrderNum" returns tools in ascending OrderNum
        /// order.
        /// </summary>
        public DataTable GetTable(string strWhere, string filedOrder)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Select * From [Tool] ");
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
