using System;
namespace Model
{
    /// <summary>
    /// 会员
    /// </summary>
    [Serializable]
    public class Member
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberID { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string MemberNumber { get; set; }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string MemberPhone { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string MemberAddress { get; set; }
        /// <summary>
        /// 计费套餐编号
        /// </summary>
        public string MenberMealID { get; set; }
        /// <summary>
        /// 优惠分钟
        /// </summary>
        public int MemberVantages { get; set; }
        /// <summary>
        /// 总充值金额
        /// </summary>
        public double TotalRechargeAmount { get; set; }
        /// <summary>
        /// 充值剩余金额
        /// </summary>
        public double ResidualAmountOfRecharge { get; set; }
        /// <summary>
        /// 最后充值时间
        /// </summary>
        public DateTime LastRechargeTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
