/*
 * Wraps AccessDAL.Custodian for custodian accounts, forwarding each call and returning its result
 * unchanged. Name checks, name-and-password checks and lookups, record edits, a count per role,
 * and tables with or without role names all go to the same data object.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Custodian
    {
        AccessDAL.Custodian Dal = new AccessDAL.Custodian();

        public bool IsExist(string CustodianName)
        { 
            return Dal.IsExist(CustodianName);
        }

        public bool IsExistIDNotName(int CustodianID , string CustodianName)
        { 
            return Dal.IsExistIDNotName(CustodianID , CustodianName);
        }

        /// <summary>
        /// Name and password are passed exactly as given; any comparison happens in the data layer.
        /// </summary>
        public bool IsExist(string CustodianName , string CustodianPwd)
        { 
            return Dal.IsExist(CustodianName , CustodianPwd);
        }

        public int Add(Model.Custodian model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.Custodian model)
        {
            return Dal.Edit(model);
        }

        public int Del(int CustodianID)
        {
            return Dal.Del(CustodianID);
        }

        /// <summary>
        /// Returns whatever model the data layer builds for this name and password; what comes back
        /// when nothing matches is decided there.
        /// </summary>
        public Model.Custodian GetModel(string CustodianName,string CustodianPwd)
        {
            return Dal.GetModel(CustodianName, CustodianPwd);

        }

        public Model.Custodian GetModel(int CustodianID)
        {
            return Dal.GetModel(CustodianID);

        }

        public int GetCountByRoleID(int RoleID)
        {
            return Dal.GetCountByRoleID(RoleID);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

        public DataTable GetTable_IncludeRoleName(string strWhere, string filedOrder)
        {

            return Dal.GetTable_IncludeRoleName(strWhere, filedOrder);

        }

    }
}
