/*
 * Passes consumption log operations to AccessDAL.ConsumptionLog: adding, deleting one or all
 * entries, reading one entry or a filtered, sorted table, and rewriting device IDs through
 * EditDeviceMergeID given the old and new IDs.
 */
using Model;
using System.Data;

namespace BLL
{
    public class ConsumptionLog
    {
        AccessDAL.ConsumptionLog Dal = new AccessDAL.ConsumptionLog();

        public int Add(Model.ConsumptionLog model)
        {
            return Dal.Add(model);
        }
       
        public int EditDeviceMergeID(int OldDeviceID, int NewDeviceID)
        {
            return Dal.EditDeviceMergeID(OldDeviceID, NewDeviceID);
        }

        public int Delete(int ConsumptionLogID)
        {
            return Dal.Delete(ConsumptionLogID);
        }

        /// <summary>
        /// Nothing at this layer asks for confirmation or applies a filter before the call.
        /// </summary>
        public int DeleteAll()
        {
            return Dal.DeleteAll();
        }

        public Model.ConsumptionLog GetModel(int ConsumptionLogID)
        {
            return Dal.GetModel(ConsumptionLogID);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }
}
