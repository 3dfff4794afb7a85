using System;
namespace Model
{
    /// <summary>
    /// 管理员
    /// </summary>
    [Serializable]
    public class Custodian
    {
        /// <summary>
        /// 管理员编号
        /// </summary>
        public int CustodianID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public int RoleID { get; set; }
        /// <summary>
        /// 管理员姓名
        /// </summary>
        public string CustodianName { get; set; }
        /// <summary>
        /// 管理员密码
        /// </summary>
        public string CustodianPwd { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime LastLoginTime { get; set; }
    }
}
