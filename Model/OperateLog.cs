using System;
namespace Model
{
    /// <summary>
    /// 操作日志
    /// </summary>
    [Serializable]
    public class OperateLog
    {
        /// <summary>
        /// 操作编号
        /// </summary>
        public int OperateLogID { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// 操作描述
        /// </summary>
        public string OperateDesc { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
