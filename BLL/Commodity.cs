/*
 * Forwards each commodity operation to one AccessDAL.Commodity object held by the instance and
 * returns its result untouched. The existence checks on barcode and name come in pairs, and the
 * second of each pair also passes a commodity ID. Stock changes, price and full-record edits,
 * deletion, and lookups by ID, barcode or name take the same pass-through path.
 */
using Model;
using System.Data;

namespace BLL
{
    public class Commodity
    {
        AccessDAL.Commodity Dal = new AccessDAL.Commodity();

        public bool IsExistBarcode(string CommodityBarcode)
        {
            return Dal.IsExistBarcode(CommodityBarcode);
        }

        /// <summary>
        /// Hands both the ID and the barcode to the data layer; how the ID changes the check is
        /// decided there.
        /// </summary>
        public bool IsExistBarcode(int CommodityID, string CommodityBarcode)
        {
            return Dal.IsExistBarcode(CommodityID,CommodityBarcode);
        }

        public bool IsExistName(string CommodityName)
        {
            return Dal.IsExistName(CommodityName);
        }

        public bool IsExistName(int CommodityID, string CommodityName)
        {
            return Dal.IsExistName(CommodityID, CommodityName);
        }

        public int Add(Model.Commodity model)
        {
            return Dal.Add(model);
        }

        /// <summary>
        /// No check is made on the quantity here; the value goes straight to the data layer, and
        /// its returned count comes straight back.
        /// </summary>
        public int AddQuantity(int CommodityID, int CommodityQuantity)
        { 
            return Dal.AddQuantity(CommodityID, CommodityQuantity);
        }

        public int DelQuantity(int CommodityID , int CommodityQuantity)
        {
            return Dal.DelQuantity(CommodityID,CommodityQuantity);
        }

        public int Edit(Model.Commodity model)
        {
            return Dal.Edit(model);
        }

        public int EditPrice(int CommodityID,double CommodityPrice)
        { 
            return Dal.EditPrice(CommodityID,CommodityPrice);
        }

        public int Del(int CommodityID)
        {
            return Dal.Del(CommodityID);
        }

        public Model.Commodity GetModel(int CommodityID)
        {
            return Dal.GetModel(CommodityID);
        }

        public Model.Commodity GetModelByBarcode(string CommodityBarcode)
        {
            return Dal.GetModelByBarcode(CommodityBarcode);
        }

        public Model.Commodity GetModelByName(string CommodityName)
        {
            return Dal.GetModelByName(CommodityName);
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }

}
