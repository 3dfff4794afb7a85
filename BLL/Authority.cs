/*
 * Passes role permission operations unchanged to one AccessDAL.Authority object: adding and
 * editing entries, deleting by role ID, checking whether a role may write to a tool, and reading
 * rows with a caller-built filter and sort order.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Authority
    {
        AccessDAL.Authority Dal = new AccessDAL.Authority();

        public int Add(Model.Authority model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.Authority model)
        {
            return Dal.Edit(model);
        }

        public bool IsWrite(string RoleID ,string ToolID)
        {
            return Dal.IsWrite(RoleID , ToolID);
        }

        public int Del(int RoleID)
        {
            return Dal.Del(RoleID);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }
    }

}
