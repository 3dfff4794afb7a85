/*
 * Forwards member operations to AccessDAL.Member, with members keyed by a string MemberID. Besides
 * add, edit, delete and lookups, it passes recharges through AddAmount and point changes through
 * EditVantages, and returns the data layer's counts.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Member
    {
        AccessDAL.Member Dal = new AccessDAL.Member();

        public bool IsExist(string MemberID)
        {
            return Dal.IsExist(MemberID);
        }

        public int Add(Model.Member model)
        {
            return Dal.Add(model);
        }

        /// <summary>
        /// The amount is passed as given; no sign or range check happens here.
        /// </summary>
        public int AddAmount(string MemberID , double RechargeAmount)
        {
            return Dal.AddAmount(MemberID, RechargeAmount);
        }

        public int Edit(Model.Member model)
        {
            return Dal.Edit(model);
        }
        
        public int EditVantages(string MemberID , int ConsumptionVantages)
        {
            return Dal.EditVantages(MemberID, ConsumptionVantages);
        }

        public int Del(string MemberID)
        {
            return Dal.Del(MemberID);
        }

        public Model.Member GetModel(string MemberID)
        {
            return Dal.GetModel(MemberID);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }
}
