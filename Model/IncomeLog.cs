using System;
namespace Model
{
    /// <summary>
    /// 营业额记录
    /// </summary>
    [Serializable]
    public class IncomeLog
    {
        /// <summary>
        /// 营业额记录编号
        /// </summary>
        public int IncomeLogID { get; set; }
        /// <summary>
        /// 时间年
        /// </summary>
        public string TimeYear { get; set; }
        /// <summary>
        /// 时间季度
        /// </summary>
        public string TimeQuarter { get; set; }
        /// <summary>
        /// 时间月份
        /// </summary>
        public string TimeMonth { get; set; }
        /// <summary>
        /// 时间周
        /// </summary>
        public string TimeWeek { get; set; }
        /// <summary>
        /// 时间天
        /// </summary>
        public string TimeDay { get; set; }
        /// <summary>
        /// 营业时间
        /// </summary>
        public DateTime IncomeTime { get; set; }
        /// <summary>
        /// 设备收入金额
        /// </summary>
        public double DeviceIncomeMoney { get; set; }
        /// <summary>
        /// 商品收入金额
        /// </summary>
        public double CommodityIncomeMoney { get; set; }
        /// <summary>
        /// 总收入金额
        /// </summary>
        public double TotalIncomeMoney { get; set; }
    }
}
