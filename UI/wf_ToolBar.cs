/*
 * Creates a 60-pixel-high toolbar form, exposes the latest instance through a static field, and
 * can set its background from the Color node of Style.xml.
 */
using System.Drawing;
using System.Windows.Forms;
using DBUtility;

namespace UI
{
    /// <summary>
    /// 工具栏窗体
    /// </summary>
    public class wf_ToolBar : Form
    {
        public static wf_ToolBar my_toolbar;

        public wf_ToolBar()
        {
            my_toolbar = this;
            Height = 60;
        }

        /// <summary>
        /// 加载工具栏的背景颜色
        /// </summary>
        public void ColorStyleLoad()
        {
            BackColor = ColorTranslator.FromHtml(MethodTools.GetXMLNode("Style.xml", "Color").InnerText);
        }
    }
}
