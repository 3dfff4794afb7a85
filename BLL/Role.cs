/*
 * Forwards role operations to AccessDAL.Role and returns each result unchanged. These cover name
 * checks with and without a role ID, add, edit, delete, a lookup by ID, and a filtered, sorted
 * table.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Role
    {
        AccessDAL.Role Dal = new AccessDAL.Role();

        public bool IsExist(string RoleName)
        {
            return Dal.IsExist(RoleName);
        }

        /// <summary>
        /// The role ID travels with the name; its effect on the check is set in the data layer.
        /// </summary>
        public bool IsExist(int RoleID , string RoleName)
        {
            return Dal.IsExist(RoleID, RoleName);
        }

        public int Add(Model.Role model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.Role model)
        {
            return Dal.Edit(model);
        }

        public int Del(int RoleID)
        {
            return Dal.Del(RoleID);
        }

        public Model.Role GetModel(int RoleID)
        {
            return Dal.GetModel(RoleID);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }
}
