using System;
namespace Model
{
    /// <summary>
    /// 权限
    /// </summary>
    [Serializable]
    public class Authority
    {
        /// <summary>
        /// 权限编号
        /// </summary>
        public int AuthorityID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public int RoleID { get; set; }
        /// <summary>
        /// 工具编号
        /// </summary>
        public int ToolID { get; set; }
        /// <summary>
        /// 读取
        /// </summary>
        public bool Read { get; set; }
        /// <summary>
        /// 写入
        /// </summary>
        public bool Write { get; set; }
    }
}
