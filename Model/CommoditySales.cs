using System;
namespace Model
{
    /// <summary>
    /// 商品销售
    /// </summary>
    [Serializable]
    public class CommoditySales
    {
        /// <summary>
        /// 商品销售编号
        /// </summary>
        public int CSalesID { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public int CommodityID { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public int DeviceID { get; set; }
        /// <summary>
        /// 商品金额
        /// </summary>
        public double CommodityMoney { get; set; }
        /// <summary>
        /// 是否计入消费金额
        /// </summary>
        public bool IsAlreadyPaid { get; set; }
        /// <summary>
        /// 是否退款
        /// </summary>
        public bool IsRefund { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
