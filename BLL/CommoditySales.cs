/*
 * Forwards sales record operations to AccessDAL.CommoditySales and returns its results. The one
 * exception is the price total, which is adjusted before it reaches the caller.
 */
using Model;
using System.Data;

namespace BLL
{
    public class CommoditySales
    {
        AccessDAL.CommoditySales Dal = new AccessDAL.CommoditySales();

        public int Add(Model.CommoditySales model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.CommoditySales model)
        {
            return Dal.Edit(model);
        }

        public int Del(int CSalesID)
        {
            return Dal.Del(CSalesID);
        }

        public Model.CommoditySales GetModel(int CSalesID)
        {
            return Dal.GetModel(CSalesID);
        }

        public DataTable GetSumPrice(string strWhere)
        {
            DataTable dt = Dal.GetSumPrice(strWhere);
            // When the second column of the first row is DBNull, it is set to 0 so callers read a
            // zero total instead of DBNull. The table must hold at least one row, or Rows[0]
            // throws.
            if (dt.Rows[0].IsNull(1)) dt.Rows[0][1] = 0;
            return dt;
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {

            return Dal.GetTable(strWhere, filedOrder);

        }

        public DataTable GetTable_IncludeNamePrice(string strWhere, string filedOrder)
        {

            return Dal.GetTable_IncludeNamePrice(strWhere, filedOrder);

        }
    }

}
