using System;
namespace Model
{
    /// <summary>
    /// 设备
    /// </summary>
    [Serializable]
    public class Device
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public int DeviceID { get; set; }
        /// <summary>
        /// 设备类型编号
        /// </summary>
        public int DeviceTypeID { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 设备描述
        /// </summary>
        public string DeviceDesc { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 设备状态
        /// </summary>
        public string DeviceStatus { get; set; }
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
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 时间段
        /// </summary>
        public string TimeSlots { get; set; }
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
        /// 倒计时阈值
        /// </summary>
        public int CountDown { get; set; }
    }
}
