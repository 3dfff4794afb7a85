/*
 * Passes operation log entries to AccessDAL.OperateLog for adding, deleting one or all, and
 * reading a table filtered and sorted by caller-supplied strings.
 */
using Model;
using System.Data;

namespace BLL
{
    public class OperateLog
    {
        AccessDAL.OperateLog Dal = new AccessDAL.OperateLog();

        public int Add(Model.OperateLog model)
        {
            return Dal.Add(model);
        }

        public int Delete(int OperateLogID)
        {
            return Dal.Delete(OperateLogID);
        }

        public int DeleteAll()
        {
            return Dal.DeleteAll();
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }
}
