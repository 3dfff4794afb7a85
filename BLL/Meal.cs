/*
 * Looks up which pricing rule of a meal applies at a given time. A meal's MealRule string lists
 * rules separated by ':', and each rule is a comma list of a start code, an end code, a unit and
 * an interval. DecodeTime fills '*' wildcards with a field's lowest or highest value, in the
 * layout yyyyMMdd, one weekday digit, HHmm. That is the same layout built from DateTime values, so
 * both GetNowIntervalOrUnit overloads compare the two as text. The other members forward to
 * AccessDAL.Meal.
 */
using System;
using Model;
using System.Data;
using DBUtility;

namespace BLL
{
    public class Meal
    {
        AccessDAL.Meal Dal = new AccessDAL.Meal();

        public bool IsExist(string MealName)
        {
            return Dal.IsExist(MealName);
        }

        public bool IsExist(int MealID, string MealName)
        {
            return Dal.IsExist(MealID, MealName);
        }

        public int Add(Model.Meal model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.Meal model)
        {
            return Dal.Edit(model);
        }

        public int Del(int MealID)
        {
            return Dal.Del(MealID);
        }


        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="Code">编码</param>
        /// <param name="IsStartTime">是否起始时间</param>
        /// <returns></returns>
        public string DecodeTime(string Code, bool IsStartTime)
        { 
            //解码
            if (Code.Substring(0, 1) == "*")
            { 
                // A '*' in the year position is one character standing for four, so the code grows
                // and later fields land at fixed places: year 0-3, month 4-5, day 6-7, weekday 8,
                // hour 9-10, minute 11-12. Start codes take the lowest bound, end codes the
                // highest.
                if(IsStartTime)
                    Code = "1900" + Code.Substring(1, Code.Length - 1);
                else
                    Code = "2050" + Code.Substring(1, Code.Length - 1);
            }

            // Each later check reads the first character of its field in the string already
            // expanded, so the checks must run in this order.
            if (Code.Substring(4, 1) == "*")
            {
                if (IsStartTime)
                    Code = Code.Substring(0, 4) + "01" + Code.Substring(5, Code.Length - 5);
                else
                    Code = Code.Substring(0, 4) + "12" + Code.Substring(5, Code.Length - 5);
            }

            if (Code.Substring(6, 1) == "*")
            {
                if (IsStartTime)
                    Code = Code.Substring(0, 6) + "01" + Code.Substring(7, Code.Length - 7);
                else
                    Code = Code.Substring(0, 6) + "31" + Code.Substring(7, Code.Length - 7);
            }

            if (Code.Substring(8,1) == "*")
            {
                if (IsStartTime)
                    Code = Code.Substring(0, 8) + "1" + Code.Substring(9, Code.Length - 9);
                else
                    Code = Code.Substring(0, 8) + "7" + Code.Substring(9, Code.Length - 9);
            }

            if (Code.Substring(9, 1) == "*")
            {
                if (IsStartTime)
                    Code = Code.Substring(0, 9) + "00" + Code.Substring(10, Code.Length - 10);
                else
                    Code = Code.Substring(0, 9) + "23" + Code.Substring(10, Code.Length - 10);
            }

            // The minute wildcard replaces everything from index 11 on, so any characters after it
            // are dropped.
            if (Code.Substring(11, 1) == "*")
            {
                if (IsStartTime)
                    Code = Code.Substring(0, 11) + "00";
                else
                    Code = Code.Substring(0, 11) + "59";
            }

            // For "****0830", a start code becomes "1900010110830" and an end code
            // "2050123170830". A code too short for any checked position makes Substring throw.
            return Code;
        }

        /// <summary>
        /// 根据当前日期获取计量方式
        /// </summary>
        /// <param name="MealID"></param>
        /// <param name="IsInterval">是否计算递增量</param>
        /// <param name="dt">时间</param>
        /// <returns></returns>
        public string GetNowIntervalOrUnit(int MealID, bool IsInterval,DateTime dt)
        {
            // The time is built in the decoded layout, so CompareTo on the two strings decides
            // whether it falls inside a rule. As in any text comparison, earlier characters
            // outweigh later ones, so the date decides before the weekday and the clock time.
            string NowTime = dt.ToString("yyyyMMdd") + MethodTools.GetWeekNum(dt).ToString() + dt.ToString("HHmm");
            string strMealRule = Dal.GetModel(MealID).MealRule;
            string[] Rules;
            string EachStartTime,EachEndTime;

            if (!string.IsNullOrEmpty(strMealRule))
            {
                // Rules are tried in stored order, and the first whose start and end enclose the
                // time wins. A null or empty MealRule, or no match, returns an empty string.
                string[] strRules = strMealRule.Split(':');

                foreach (string strRule in strRules)
                {
                    //截取封装后的字符
                    Rules = strRule.Split(',');
                    // Field 0 is the start code, field 1 the end code, field 2 the unit and field
                    // 3 the interval; a rule lacking a field throws when that field is read.
                    EachStartTime = DecodeTime(Rules[0],true);
                    EachEndTime = DecodeTime(Rules[1],false);

                    if (EachStartTime.CompareTo(NowTime) <= 0 && EachEndTime.CompareTo(NowTime) >= 0)
                    { 
                       //找单价
                        if(IsInterval)
                            return Rules[3];
                        else
                            return Rules[2];
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// 根据开始结束时间获取计量方式
        /// </summary>
        /// <param name="MealID"></param>
        /// <param name="IsInterval">是否计算递增量</param>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtLast">最后时间</param>
        /// <returns></returns>
        public string GetNowIntervalOrUnit(int MealID, bool IsInterval, DateTime dtStart,DateTime dtLast)
        {
            // Only the start time has to lie inside a rule to select it; the last time only sets
            // how far the elapsed span is measured.
            string strStart = dtStart.ToString("yyyyMMdd") + MethodTools.GetWeekNum(dtStart).ToString() + dtStart.ToString("HHmm");
            string strLast = dtLast.ToString("yyyyMMdd") + MethodTools.GetWeekNum(dtLast).ToString() + dtLast.ToString("HHmm");
            string strMealRule = Dal.GetModel(MealID).MealRule;
            string[] Rules;
            string EachStartTime, EachEndTime;
 
            DateTime dtEachEndTime;

            if (!string.IsNullOrEmpty(strMealRule))
            {
                string[] strRules = strMealRule.Split(':');

                foreach (string strRule in strRules)
                {
                    //截取封装后的字符
                    Rules = strRule.Split(',');
                    EachStartTime = DecodeTime(Rules[0], true);
                    EachEndTime = DecodeTime(Rules[1], false);

                    if (EachStartTime.CompareTo(strStart) <= 0 && EachEndTime.CompareTo(strStart) >= 0)
                    {
                        if (IsInterval)
                        {
                            // If GetTimeCha returns an integer, a difference of 25 with interval
                            // 10 gives 25 / 10 * 10 + 10 = 30, while 20 stays 20, so the span is
                            // rounded up to whole intervals.
                            if ((EachStartTime.CompareTo(strLast) <= 0 && EachEndTime.CompareTo(strLast) >= 0))//最后时间在反编码时段内
                            {
                                if (MethodTools.GetTimeCha(dtLast, dtStart) % Convert.ToInt32(Rules[3]) > 0)
                                {
                                    return (MethodTools.GetTimeCha(dtLast, dtStart) / Convert.ToInt32(Rules[3])*Convert.ToInt32(Rules[3]) + Convert.ToInt32(Rules[3])).ToString();
                                }
                                else
                                { 
                                    return MethodTools.GetTimeCha(dtLast, dtStart).ToString();
                                }
                            }
                            else//最后时间在反编码时段外
                            {
                                // When the last time lies past the rule's end, the time is cut off
                                // at the rule's end. The weekday digit at index 8 is skipped when
                                // the date is rebuilt, and a day past the month's end (a '*' end
                                // day decodes to 31) becomes the month's last day.
                                dtEachEndTime = new DateTime(Convert.ToInt32(EachEndTime.Substring(0, 4)), Convert.ToInt32(EachEndTime.Substring(4, 2)), Math.Min(Convert.ToInt32(EachEndTime.Substring(6, 2)), DateTime.DaysInMonth(Convert.ToInt32(EachEndTime.Substring(0, 4)), Convert.ToInt32(EachEndTime.Substring(4, 2)))), Convert.ToInt32(EachEndTime.Substring(9,2)), Convert.ToInt32(EachEndTime.Substring(11,2)), 0);
                                
                                // This uses the same rounding as above, but the span runs from the
                                // start to the rule's end, so time past that end is left out of
                                // this result.
                                if (MethodTools.GetTimeCha(dtEachEndTime, dtStart) % Convert.ToInt32(Rules[3]) > 0)
                                {
                                    return (MethodTools.GetTimeCha(dtEachEndTime, dtStart) / Convert.ToInt32(Rules[3]) * Convert.ToInt32(Rules[3]) + Convert.ToInt32(Rules[3])).ToString();
                                }
                                else
                                {
                                    return MethodTools.GetTimeCha(dtEachEndTime, dtStart).ToString();
                                }
                            }
                        }
                        else
                            return Rules[2];
                    }
                }
            }

            // Reached when the rule string is empty or no rule encloses the start time.
            return "";
        }


        public Model.Meal GetModel(int MealID)
        {
            return Dal.GetModel(MealID);
        }

        /// <summary>
        /// Null, empty and "0" mean no meal and give an empty name; anything else must parse as an
        /// integer ID.
        /// </summary>
        public string GetMealNameByMealID(object MealID)
        {
            if ((MealID == null || MealID.ToString() == "" || MealID.ToString() == "0"))
            {
                return "";
            }
            else
            {
                return Dal.GetModel(Convert.ToInt32(MealID.ToString())).MealName;
            }
        }

        public DataTable GetTable(string strWhere , string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

    }
}
