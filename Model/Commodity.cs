using System;
namespace Model
{
    /// <summary>
    /// 商品
    /// </summary>
    [Serializable]
    public class Commodity
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public int CommodityID { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string CommodityBarcode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string CommodityName { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public double CommodityPrice { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string CommodityDesc { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int CommodityQuantity { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
