using System;
namespace Model
{
    /// <summary>
    /// 工具
    /// </summary>
    [Serializable]
    public class Tool
    {
        /// <summary>
        /// 工具编号
        /// </summary>
        public int ToolID { get; set; }
        /// <summary>
        /// 工具名称
        /// </summary>
        public string ToolName { get; set; }
        /// <summary>
        /// 工具图片
        /// </summary>
        public string ToolImg { get; set; }
        /// <summary>
        /// 工具上级
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// 排序编号
        /// </summary>
        public int OrderNum { get; set; }
    }
}
