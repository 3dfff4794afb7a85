/*
 * Forwards income log writes and reports to AccessDAL.IncomeLog. Operate hands over one income
 * record. Five table readers each take the same filter and sort strings and call the data method
 * of the same name, so their groupings are decided there.
 */
using Model;
using System.Data;

namespace BLL
{
    public class IncomeLog
    {
        AccessDAL.IncomeLog Dal = new AccessDAL.IncomeLog();

        public int Operate(Model.IncomeLog model)
        {
            return Dal.Operate(model);
        }

        public DataTable GetNYRTable(string strWhere, string filedOrder)
        {
            return Dal.GetNYRTable(strWhere, filedOrder);
        }

        public DataTable GetNZTable(string strWhere, string filedOrder)
        {
            return Dal.GetNZTable(strWhere, filedOrder);
        }

        public DataTable GetNYTable(string strWhere, string filedOrder)
        {
            return Dal.GetNYTable(strWhere, filedOrder);
        }

        public DataTable GetNJTable(string strWhere, string filedOrder)
        {
            return Dal.GetNJTable(strWhere, filedOrder);
        }

        public DataTable GetNTable(string strWhere, string filedOrder)
        {
            return Dal.GetNTable(strWhere, filedOrder);
        }

    }
}
