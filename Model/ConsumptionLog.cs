using System;
namespace Model
{
    /// <summary>
    /// 消费记录
    /// </summary>
    [Serializable]
    public class ConsumptionLog
    {
        /// <summary>
        /// 消费记录编号
        /// </summary>
        public int ConsumptionLogID { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public int DeviceID { get; set; }
        /// <summary>
        /// 合并后的设备编号
        /// </summary>
        public int DeviceMergeID { get; set; }
        /// <summary>
        /// 是否透支
        /// </summary>
        public bool IsOverdraw { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberID { get; set; }
        /// <summary>
        /// 收费套餐编号
        /// </summary>
        public int MealID { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 消费时长
        /// </summary>
        public int ConsumedTime { get; set; }
        /// <summary>
        /// 预付金额
        /// </summary>
        public double PrepaidMoney { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public double ConsumedMoney { get; set; }
        /// <summary>
        /// 商品金额
        /// </summary>
        public double CommodityMoney { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public double Total { get; set; }
        /// <summary>
        /// 消费凭条
        /// </summary>
        public string Receipt { get; set; }
    }
}
