using System;
namespace Model
{
    /// <summary>
    /// 设备类型
    /// </summary>
    [Serializable]
    public class DeviceType
    {
        /// <summary>
        /// 设备类型编号
        /// </summary>
        public int DeviceTypeID { get; set; }
        /// <summary>
        /// 设备类型名称
        /// </summary>
        public string DeviceTypeName { get; set; }
        /// <summary>
        /// 设备类型描述
        /// </summary>
        public string DeviceTypeDesc { get; set; }
        /// <summary>
        /// 正面图片
        /// </summary>
        public string DeviceTypeAImg { get; set; }
        /// <summary>
        /// 反面图片
        /// </summary>
        public string DeviceTypeBImg { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
