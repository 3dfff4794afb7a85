/*
 * Passes tool record work to AccessDAL.Tool: a name check given an ID, renaming a tool, setting
 * its order number, and reading one tool or a filtered, sorted table. This class adds or deletes
 * no tools.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Tool
    {
        AccessDAL.Tool Dal = new AccessDAL.Tool();

        public bool IsExist(int ToolID, string ToolName)
        {
            return Dal.IsExist(ToolID, ToolName);
        }

        public int EditToolName(int ToolID, string ToolName)
        {
            return Dal.EditToolName(ToolID, ToolName);
        }

        public int EditOrderNum(int ToolID, int OrderNum)
        {
            return Dal.EditOrderNum(ToolID, OrderNum);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

        public Model.Tool GetModel(int ToolID)
        {
            return Dal.GetModel(ToolID);
        }

    }
}
