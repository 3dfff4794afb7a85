/*
 * Provides WinForms input helpers: a pair of methods that show and clear an error label, a key
 * filter for text boxes, and regex checks for digits and prices. HideError undoes the location,
 * text and visibility that DisplayError sets.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DBUtility
{
    public static class SafeValidate
    {
        /// <summary>
        /// 显示错误提示
        /// </summary>
        /// <param name="ErrorControl">错误提示标签Label控件</param>
        /// <param name="ErrorLocation">错误提示标签的坐标位置</param>
        /// <param name="ErrorInfo">错误提示信息字符串</param>
        public static void DisplayError(Control ErrorControl, Point ErrorLocation, string ErrorInfo)
        {
            ErrorControl.Location = ErrorLocation;
            // Three spaces are put before the message. HideError clears them along with the text.
            ErrorControl.Text = "   " + ErrorInfo;
            ErrorControl.Visible = true;
        }

        /// <summary>
        /// 隐藏错误提示
        /// </summary>
        /// <param name="ErrorControl">错误提示标签Label控件</param>
        public static void HideError(Control ErrorControl)
        {
            ErrorControl.Location = new Point(0, 0);
            ErrorControl.Text = "";
            ErrorControl.Visible = false;
        }

        /// <summary>
        /// 过滤特殊字符
        /// </summary>
        /// <param name="e">按键事件参数</param>
        public static void FilterShuZiXia(KeyPressEventArgs e)
        {
            // Only ASCII digits, ASCII letters, underscore and backspace (char 8) get through.
            // Spaces, Chinese characters and Ctrl+V (char 22) are suppressed, but pasting from the
            // context menu does not raise KeyPress.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar < 'A' || e.KeyChar > 'Z') && (e.KeyChar < 'a' || e.KeyChar > 'z') && e.KeyChar != '_' && e.KeyChar != (char)8)
            {
                e.Handled = true;
            } 
        }

        /// <summary>
        /// 验证是否由数字组成
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>结果</returns>
        public static bool IsShu(string str)
        {
            // Because of "*", an empty string matches and returns true. "12a" fails.
            string strRegex = @"^[0-9]*$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(str);
        }

        /// <summary>
        /// 验证是否两位小数的价格
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>结果</returns>
        public static bool IsJiaGe(string str)
        {
            // "12.5", "-0.05" and "+3" pass. "012", "1.", "1.234" and ".5" are rejected.
            string strRegex = @"(^[-+]?[1-9]\d*(\.\d{1,2})?$)|(^[-+]?[0]{1}(\.\d{1,2})?$)";
            Regex re = new Regex(strRegex);
            return re.IsMatch(str);
        }
    }
}
