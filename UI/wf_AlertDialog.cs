/*
 * Builds a fixed-size confirmation dialog in code. It shows a bold title, a body text, and OK and
 * Cancel buttons whose DialogResult values close ShowDialog with OK or Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 确认对话框：显示标题与内容，返回确定或取消
    /// </summary>
    public class wf_AlertDialog : Form
    {
        public Label lbl_Title = new Label();
        public Label lbl_Info = new Label();
        public Button btn_OK = new Button();
        public Button btn_Cancel = new Button();

        public wf_AlertDialog(string title, string info)
        {
            // The caption uses the trimmed title while the label shows it untrimmed; a null title
            // throws here.
            Text = title.Trim();
            ClientSize = new Size(360, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The fixed border and the absence of maximize and minimize keep the layout at the set
            // client size.
            MaximizeBox = MinimizeBox = false;
            lbl_Title.Text = title;
            lbl_Title.Font = new Font(Font, FontStyle.Bold);
            lbl_Title.SetBounds(10, 10, 340, 24);
            lbl_Info.Text = info;
            lbl_Info.SetBounds(10, 40, 340, 80);
            btn_OK.Text = "确定";
            btn_OK.DialogResult = DialogResult.OK;
            btn_OK.SetBounds(180, 130, 80, 28);
            btn_Cancel.Text = "取消";
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.SetBounds(270, 130, 80, 28);
            Controls.AddRange(new Control[] { lbl_Title, lbl_Info, btn_OK, btn_Cancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
        }
    }
}
