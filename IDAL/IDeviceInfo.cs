/*
 * Declares one callback that hands over a device's whole state, session timing and money figures
 * as separate arguments in a single call.
 */
using System;
namespace IDAL
{
    /// <summary>
    /// 设备信息变更的接收者（广播），由 BLL.Device.EditDeviceInfo 通知
    /// </summary>
    public interface IDeviceInfo
    {
        void DeviceChangedInfo(int DeviceID, int DeviceTypeID, string DeviceName, string DeviceDesc, DateTime CreateTime, string DeviceStatus, bool IsOverdraw, string MemberID, int MealID, DateTime StartTime, DateTime EndTime, string TimeSlots, int ConsumedTime, double PrepaidMoney, double ConsumedMoney, int CountDown);
    }
}
