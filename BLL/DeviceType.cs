/*
 * Passes device type operations to AccessDAL.DeviceType and returns the results unchanged. These
 * cover name checks with and without an ID, adding, editing, deleting, lookups by ID or name, and
 * a table built from a caller-supplied filter and sort order.
 */
using Model;
using System.Data;

namespace BLL
{
    public class DeviceType
    {
        AccessDAL.DeviceType Dal = new AccessDAL.DeviceType();

        public bool IsExist(string DeviceTypeName)
        {
            return Dal.IsExist(DeviceTypeName);
        }

        /// <summary>
        /// The ID goes to the data layer along with the name; how it changes the check is decided
        /// there.
        /// </summary>
        public bool IsExist(int DeviceTypeID,string DeviceTypeName)
        {
            return Dal.IsExist(DeviceTypeID, DeviceTypeName);
        }

        public int Add(Model.DeviceType model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.DeviceType model)
        {
            return Dal.Edit(model);
        }

        public int Del(int DeviceTypeID)
        {
            return Dal.Del(DeviceTypeID);
        }

        public Model.DeviceType GetModel(int DeviceTypeID)
        {
            return Dal.GetModel(DeviceTypeID);
        }        

        public Model.DeviceType GetModel(string DeviceTypeName)
        {
            return Dal.GetModel(DeviceTypeName);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }

}
