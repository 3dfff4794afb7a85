/*
 * Forwards device records to AccessDAL.Device and adds helpers for display and billing. Changes
 * sent through EditDeviceInfo are first pushed to every client in a static list shared by all
 * instances, and only then written. The other helpers turn a money amount and a price string into
 * a whole time count, map status codes to labels, and format minute counts and times as HH:mm
 * text.
 */
using System;
using System.Collections.Generic;
using IDAL;
using Model;
using System.Data;

namespace BLL
{
    public class Device
    {
        AccessDAL.Device Dal = new AccessDAL.Device();

        //实现接口（广播）的客户端集合
        public static List<IDeviceInfo> IAllBackDeviceStatus = new List<IDeviceInfo>();

        public bool IsExist(string DeviceName)
        {
            return Dal.IsExist(DeviceName);
        }

        public bool IsExistIDNotName(int DeviceID , string DeviceName)
        {
            return Dal.IsExistIDNotName(DeviceID ,DeviceName);
        }

        public int Add(Model.Device model)
        {
            return Dal.Add(model);
        }

        public int Edit(Model.Device model)
        {
            return Dal.Edit(model);
        }

        /// <summary>
        /// Each registered client is told in list order before the write, so clients hear of the
        /// change whatever the write returns. An exception from a client ends the loop and skips
        /// the write. Plain Edit notifies no one.
        /// </summary>
        public int EditDeviceInfo(Model.Device model)
        {
            //广播
            for (int i = 0; i < IAllBackDeviceStatus.Count; i++)
            {
                IAllBackDeviceStatus[i].DeviceChangedInfo(model.DeviceID, model.DeviceTypeID, model.DeviceName, model.DeviceDesc, model.CreateTime, model.DeviceStatus, model.IsOverdraw, model.MemberID, model.MealID, model.StartTime, model.EndTime, model.TimeSlots, model.ConsumedTime, model.PrepaidMoney, model.ConsumedMoney , model.CountDown);
            }

            return Dal.EditDeviceInfo(model);
        }

        public int Del(int DeviceID)
        {
            return Dal.Del(DeviceID);
        }

        public Model.Device GetModel(int DeviceID)
        {
            return Dal.GetModel(DeviceID);
        }

        public Model.Device GetModel(string DeviceName)
        {
            return Dal.GetModel(DeviceName);
        }

        /// <summary>
        /// Unit has the form "a/b", and the result is money times b divided by a, rounded up to a
        /// whole number. For money 5 and "3/10", 5*10/3 = 16.67 gives 17; for "2/30" it is exactly
        /// 75. A Unit without '/' makes the second Substring throw.
        /// </summary>
        public int GetRemainingTime(double RemainningMoney, string Unit)
        {//计算剩余时间
            double RemainingTime = RemainningMoney * Convert.ToDouble(Unit.Substring(Unit.IndexOf('/') + 1, Unit.Length - Unit.IndexOf('/') - 1)) / Convert.ToDouble(Unit.Substring(0,Unit.IndexOf('/')));
            if (RemainingTime % 1 == 0)
                return Convert.ToInt32(RemainingTime);
            else
                return Convert.ToInt32(Math.Floor(RemainingTime)) + 1;
        }

        public DataTable GetTable(string strWhere, string filedOrder)
        {
            return Dal.GetTable(strWhere, filedOrder);
        }

        public DataTable GetTable_IncludeDeviceTypeName(string strWhere, string filedOrder)
        {

            return Dal.GetTable_IncludeDeviceTypeName(strWhere, filedOrder);

        }

        /// <summary>
        /// Any code other than "0", "1" or "2", including null, gets the same label as "0".
        /// </summary>
        public string GetDeviceStatusNameByID(string ID)
        {
            switch (ID)
            {
                case "0":
                    {
                        return "未开始";
                    }
                case "1":
                    {
                        return "暂停中";
                    }
                case "2":
                    {
                        return "营业中";
                    }
                default:
                    return "未开始";
            }
        }

        /// <summary>
        /// Null, empty and "0" give "00:00". Any other value must convert to whole minutes, so 135
        /// gives "02:15" and 45 gives "00:45".
        /// </summary>
        public string GetTimeHHmmByTimemm(object objMinute)
        {
            int hh = 0, mm = 0;
            if ((objMinute == null || objMinute.ToString() == ""  || objMinute.ToString() == "0"))
            {
                return "00:00";
            }
            else
            { 
                if (Convert.ToInt32(objMinute) >= 60)
                {
                    hh = Convert.ToInt32(objMinute) / 60;
                    mm = Convert.ToInt32(objMinute) % 60;
                    return hh.ToString("00") + ":" + mm.ToString("00");
                }
                else
                {
                    return "00:" + Convert.ToInt32(objMinute).ToString("00");
                }
            }
        }

        /// <summary>
        /// Null, empty, and a value whose text is exactly "0001-01-01 00:00:00" show as "00:00".
        /// Anything else must convert to a DateTime, or Convert throws.
        /// </summary>
        public string GetDateTime(object objTime)
        {
            if ((objTime == null || objTime.ToString() == "" || objTime.ToString() == "0001-01-01 00:00:00"))
            {
                return "00:00";
            }
            else
            {
                return Convert.ToDateTime(objTime).ToString("HH:mm");
            }
        }

    }
}
