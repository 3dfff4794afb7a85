using System;
namespace Model
{
    /// <summary>
    /// 计费套餐
    /// </summary>
    [Serializable]
    public class Meal
    {
        /// <summary>
        /// 计费套餐编号
        /// </summary>
        public int MealID { get; set; }
        /// <summary>
        /// 计费套餐名称
        /// </summary>
        public string MealName { get; set; }
        /// <summary>
        /// 首段时间
        /// </summary>
        public int FirstMinute { get; set; }
        /// <summary>
        /// 首段计费
        /// </summary>
        public int FirstN { get; set; }
        /// <summary>
        /// 计费优惠
        /// </summary>
        public int MealVantages { get; set; }
        /// <summary>
        /// 优惠是否需半场
        /// </summary>
        public bool IsHasDecimal { get; set; }
        /// <summary>
        /// 计费规则
        /// </summary>
        public string MealRule { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
