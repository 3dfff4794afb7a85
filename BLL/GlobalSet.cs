/*
 * Reads and writes named global settings as name/value strings through AccessDAL.GlobalSet,
 * passing values through without parsing them.
 */
using Model;

namespace BLL
{
    public class GlobalSet
    {
        AccessDAL.GlobalSet Dal = new AccessDAL.GlobalSet();

        public int Edit(string GlobalName, string GlobalValue)
        {
            return Dal.Edit(GlobalName , GlobalValue);
        }

        public string GetValueByName(string GlobalName)
        {
            return Dal.GetValueByName(GlobalName);
        }
    }
}
