/*
 * Drives the Windows Forms side of the program: the entry point, and the main window with its
 * toolbar and alert list. It also covers the lorvalio helpers for window titles, alerts, dialogs,
 * receipt printing, update checks and error reports. Dialog tests go through Ui.AnswerDialog,
 * passing the text of the button that answers the dialog a call opens. Network tests route every
 * web request through a local HttpListener set as the default proxy, and restore the previous
 * proxy in finally. The forms are reached through static instances such as wf_MainForm.my_mainform
 * and wf_AlertInfo.my_alertinfo, so tests reset the static state they read before use.
 */
extern alias app;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DBUtility;
using UI;
using Xunit;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    public class ProgramTests : FreshDatabase
    {
        /// <summary>
        /// IAllBackDeviceStatus is static and outlives a test, so it is cleared before a new main
        /// window is built. Callers dispose the window with using.
        /// </summary>
        static wf_MainForm ShowMainWindow()
        {
            BLL.Device.IAllBackDeviceStatus.Clear();
            wf_MainForm main = new wf_MainForm();
            main.Show();
            return main;
        }

        /// <summary>
        /// Gives the texts of the top alert's columns, with the item text first.
        /// </summary>
        static string[] TopAlert()
        {
            return wf_AlertInfo.my_alertinfo.lv_info.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void Start_OpensMainWindowWithToolbarAndAlertsInTheSettingsStyle()
        {
            // The style file is replaced for this run, and finally writes the shipped content back
            // whether or not the program starts.
            string style = Path.Combine(Application.StartupPath, "Configuration", "Style.xml");
            string shipped = File.ReadAllText(style);
            File.WriteAllText(style, "<LorvaLio><Color>#102030</Color><Opacity>80</Opacity></LorvaLio>");
            bool[] shown = null;
            double opacity = 0;
            int[] colors = null;
            // The entry point blocks in its message loop, so the checks run from a Windows Forms
            // timer ticking on that loop. The timer waits until the main form exists and is
            // visible, records what it shows, and then closes the form, which lets Invoke return.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                wf_MainForm main = wf_MainForm.my_mainform;
                if (main == null || !main.Visible) return;
                timer.Stop();
                shown = new[] { wf_ToolBar.my_toolbar.Visible, wf_AlertInfo.my_alertinfo.Visible, wf_ToolBar.my_toolbar.Parent == main, wf_AlertInfo.my_alertinfo.lv_info.Columns.Count == 4 };
                colors = new[] { main.BackColor.ToArgb(), wf_ToolBar.my_toolbar.BackColor.ToArgb() };
                opacity = main.Opacity;
                main.Close();
            };
            try
            {
                // Cleared so that a tick cannot act on a main form left over from an earlier test.
                wf_MainForm.my_mainform = null;
                timer.Start();
                typeof(wf_MainForm).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
                File.WriteAllText(style, shipped);
            }
            Assert.Equal(new[] { true, true, true, true }, shown);
            // Both the main window and the toolbar take #102030 with full alpha, and Opacity 80
            // becomes 0.8.
            Assert.Equal(new[] { unchecked((int)0xFF102030), unchecked((int)0xFF102030) }, colors);
            Assert.Equal(0.8, opacity, 2);
        }

        [Fact]
        public void WindowTitle_IsTheToolNameAndEmptyAfterTheErrorDialogForAnUnknownTool()
        {
            DbHelperAccess.ExecuteNonQuery("Insert Into [Tool] (ToolName,ParentID,OrderNum) Values(@ToolName,@ParentID,@OrderNum)", CommandType.Text,
                new OleDbParameter("@ToolName", "会员管理"), new OleDbParameter("@ParentID", 0), new OleDbParameter("@OrderNum", 1));
            Assert.Equal("会员管理", lorvalio.GetWinformTitle(1));
            // No tool 2 exists, so the title call raises the error dialog, and answering No
            // returns an empty title.
            Assert.Equal("", Ui.AnswerDialog(() => lorvalio.GetWinformTitle(2), "No"));
        }

        [Fact]
        public void Alerts_NewestEntryIsAtTheTopOfTheList()
        {
            using (ShowMainWindow())
            {
                lorvalio.WriteAlertInfo("", "开台", "1号台", "设备", Monday);
                lorvalio.WriteAlertInfo("", "充值", "张三", "会员", Monday.AddMinutes(1));
                Assert.Equal(2, wf_AlertInfo.my_alertinfo.lv_info.Items.Count);
                // The newest alert is on top, with its time written as yyyy-MM-dd HH:mm:ss.
                Assert.Equal(new[] { "充值", "张三", "会员", "2026-12-14 09:31:00" }, TopAlert());
                Assert.Equal("开台", wf_AlertInfo.my_alertinfo.lv_info.Items[1].Text);
            }
        }

        [Fact]
        public void DeviceChange_IsShownInTheMainWindowAlertList()
        {
            BLL.Device bll = new BLL.Device();
            bll.Add(new Model.Device { DeviceTypeID = 1, DeviceName = "1号台", CreateTime = Monday, DeviceStatus = "0" });
            using (ShowMainWindow())
            {
                Model.Device device = bll.GetModel("1号台");
                device.DeviceStatus = "2";
                // Saving a status change adds an alert with the status name and the device name,
                // stamped with the current time.
                bll.EditDeviceInfo(device);
                string[] alert = TopAlert();
                Assert.Equal(new[] { "营业中", "1号台" }, alert.Take(2));
                Assert.True((DateTime.Now - DateTime.Parse(alert[3])).TotalMinutes < 1);
            }
        }

        [Fact]
        public void Confirmation_ShowsTitleAndTextAndReturnsTheClickedAnswer()
        {
            string[] seen = null;
            // The title label is matched by its exact text, leading spaces included.
            DialogResult ok = Ui.AnswerDialog(() => lorvalio.AlertInfo("确定要删除吗？", "删除会员"), "确定",
                dialog => seen = new[] { Ui.Find(dialog, "         删除会员")?.Text, Ui.Find(dialog, "确定要删除吗？")?.Text });
            Assert.Equal(DialogResult.OK, ok);
            Assert.Equal(new[] { "         删除会员", "确定要删除吗？" }, seen);
            Assert.Equal(DialogResult.Cancel, Ui.AnswerDialog(() => lorvalio.AlertInfo("确定要删除吗？", "删除会员"), "取消"));
        }

        [Fact]
        public void ErrorDialog_ShowsTheErrorAndReturnsYesOrNo()
        {
            string title = null;
            // The error dialog's caption is 错误信息, and the button clicked comes back as Yes or No.
            Assert.Equal(DialogResult.Yes, Ui.AnswerDialog(() => lorvalio.AlertErrorInfo("磁盘已满"), "Yes", dialog => title = dialog.Text));
            Assert.Equal("错误信息", title);
            Assert.Equal(DialogResult.No, Ui.AnswerDialog(() => lorvalio.AlertErrorInfo("磁盘已满"), "No"));
        }

        [Fact]
        public void Receipt_PrintsEachLineOfTheTextOnARowOfOnePage()
        {
            // The printed receipt is expected as a PDF in the PDF folder under HOME. The test
            // polls up to 100 times at 200 ms for a file written since just before printing and
            // reads it with pdftotext.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            lorvalio.PrintStr = "Table 3\nTea x2 4.00\nTotal 4.00";
            lorvalio.PrintReceipt.Print();

            string text = null;
            for (int i = 0; i < 100 && string.IsNullOrEmpty(text); i++)
            {
                Thread.Sleep(200);
                string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start) : null;
                if (pdf != null) text = Run("pdftotext", "-layout \"" + pdf + "\" -");
            }
            // A single form feed means the receipt fit on one page. Blank lines are dropped before
            // the lines are compared.
            Assert.Equal(1, text.Count(c => c == '\f'));
            Assert.Equal(new[] { "Table 3", "Tea x2 4.00", "Total 4.00" },
                text.Split('\n').Select(l => l.Trim().TrimEnd('\f')).Where(l => l != ""));
        }

        /// <summary>
        /// Runs a program and returns its standard output, or null when it exits non-zero, which
        /// keeps the polling loop going.
        /// </summary>
        static string Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode == 0 ? output : null;
            }
        }

        /// <summary>
        /// Starts a server on 127.0.0.1 that answers every request with <paramref name="answer"/>'s
        /// text, and makes it the default web proxy, so any URL the program asks for reaches it.
        /// </summary>
        static HttpListener ServeAsProxy(Func<HttpListenerRequest, string> answer)
        {
            // Binding port 0 lets the system pick a free port, which is released again for
            // HttpListener to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                // Each request gets its own answer, and other failures for one request are ignored
                // so the loop keeps serving.
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes(answer(context.Request));
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    // Mono's HttpListener stays IsListening after Close, and GetContext then throws this.
                    catch (ObjectDisposedException) { return; }
                    catch (Exception) { }
                }
            });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            return listener;
        }

        [Fact]
        public void UpdateCheck_SameVersionIsNotNewAnotherIsOnEveryAskAndNoHostIsNot()
        {
            string version = "1.0.0 2026-12-01";
            IWebProxy saved = WebRequest.DefaultWebProxy;
            // The lambda reads version on every request, so changing the variable changes the next
            // answer.
            HttpListener listener = ServeAsProxy(request => "<LorvaLio><Version>" + version + "</Version></LorvaLio>");
            try
            {
                Assert.False(lorvalio.IsHasNewVersion());
                version = "1.1.0 2026-12-14";
                Assert.True(lorvalio.IsHasNewVersion());
                Assert.True(lorvalio.IsHasNewVersion());
                // With the listener stopped the request fails, and a failed check reports no new
                // version.
                listener.Stop();
                Assert.False(lorvalio.IsHasNewVersion());
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
                listener.Close();
            }
        }

        [Fact]
        public void ErrorReport_AnsweredYesIsPostedWithTheErrorTheClassAndThisMachinesAddress()
        {
            string[] report = null;
            IWebProxy saved = WebRequest.DefaultWebProxy;
            // Splits the posted form on & and =, URL-decodes the values, and keeps the method and
            // path with the three fields.
            HttpListener listener = ServeAsProxy(request =>
            {
                string form = new StreamReader(request.InputStream).ReadToEnd();
                var fields = form.Split('&').Select(f => f.Split('=')).ToDictionary(f => f[0], f => WebUtility.UrlDecode(f[1]));
                report = new[] { request.HttpMethod + " " + request.Url.AbsolutePath, fields["ErrorInfo"], fields["ClassName"], fields["IP"] };
                return "";
            });
            try
            {
                // The missing tool 2 raises the error, and answering Yes posts the report before
                // the empty title is returned.
                Assert.Equal("", Ui.AnswerDialog(() => lorvalio.GetWinformTitle(2), "Yes"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
                listener.Close();
            }
            Assert.Equal("POST /ErrorInfo", report[0]);
            Assert.Contains("NullReferenceException", report[1]);
            Assert.Equal("lorvalio", report[2]);
            // The IP field must be one of this machine's own addresses.
            Assert.Contains(report[3], Dns.GetHostEntry(Dns.GetHostName()).AddressList.Select(a => a.ToString()));
        }
    }
}
