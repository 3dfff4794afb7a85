/*
 * Creates a form filled by a details list view with four columns, and exposes the last instance
 * built through a static field.
 */
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 提醒信息窗体
    /// </summary>
    public class wf_AlertInfo : Form
    {
        public static wf_AlertInfo my_alertinfo;

        public ListView lv_info = new ListView();

        public wf_AlertInfo()
        {
            // Each new instance overwrites this reference, so it refers to the most recently
            // constructed one.
            my_alertinfo = this;
            Height = 200;
            lv_info.Dock = DockStyle.Fill;
            lv_info.View = View.Details;
            lv_info.FullRowSelect = true;
            lv_info.Columns.Add("操作描述", 200);
            lv_info.Columns.Add("名称", 200);
            lv_info.Columns.Add("操作类型", 200);
            lv_info.Columns.Add("时间", 200);
            Controls.Add(lv_info);
        }
    }
}
