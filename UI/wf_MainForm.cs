/*
 * Serves as the top window: it hosts the toolbar and the alert list as borderless child forms, and
 * implements IDeviceInfo to receive device changes. The constructor publishes the instance through
 * a static field and registers it with BLL.Device.IAllBackDeviceStatus. The child forms are only
 * created on Load. Background color and opacity come from nodes of Style.xml read through
 * MethodTools.GetXMLNode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using IDAL;

namespace UI
{
    /// <summary>
    /// 主窗体：承载工具栏与提醒信息窗体，并接收设备状态变更的广播
    /// </summary>
    public class wf_MainForm : Form, IDeviceInfo
    {
        public static wf_MainForm my_mainform;

        public wf_MainForm()
        {
            my_mainform = this;
            Size = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            BLL.Device.IAllBackDeviceStatus.Add(this);
            Load += wf_MainForm_Load;
        }

        private void wf_MainForm_Load(object sender, EventArgs e)
        {
            ShowChild(new wf_ToolBar(), DockStyle.Top);
            ShowChild(new wf_AlertInfo(), DockStyle.Bottom);
            lorvalio.FormStyleLoad();
        }

        private void ShowChild(Form child, DockStyle dock)
        {
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls, otherwise Add throws.
            child.TopLevel = false;
            child.FormBorderStyle = FormBorderStyle.None;
            child.Dock = dock;
            Controls.Add(child);
            child.Show();
        }

        /// <summary>
        /// 加载窗体的背景颜色
        /// </summary>
        public void ColorStyleLoad()
        {
            BackColor = ColorTranslator.FromHtml(MethodTools.GetXMLNode("Style.xml", "Color").InnerText);
        }

        /// <summary>
        /// 加载窗体的透明度（百分比）
        /// </summary>
        public void OpacityStyleLoad()
        {
            // The stored value is a percentage, so 80 becomes an Opacity of 0.8.
            Opacity = Convert.ToDouble(MethodTools.GetXMLNode("Style.xml", "Opacity").InnerText) / 100;
        }

        public void DeviceChangedInfo(int DeviceID, int DeviceTypeID, string DeviceName, string DeviceDesc, DateTime CreateTime, string DeviceStatus, bool IsOverdraw, string MemberID, int MealID, DateTime StartTime, DateTime EndTime, string TimeSlots, int ConsumedTime, double PrepaidMoney, double ConsumedMoney, int CountDown)
        {
            // Only DeviceName and DeviceStatus are used; the status code is turned into a display
            // name through BLL.Device.
            lorvalio.WriteAlertInfo("", new BLL.Device().GetDeviceStatusNameByID(DeviceStatus), DeviceName, "", DateTime.Now);
        }
    }
}
