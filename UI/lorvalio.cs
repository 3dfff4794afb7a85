/*
 * Static helpers for the WinForms UI: printing receipt text, showing error and confirmation
 * dialogs, uploading error reports by HTTP POST, looking up a menu title, adding rows to the alert
 * list and checking a remote XML file for a newer version. Callers set PrintStr before calling
 * PrintReceipt.Print(), and the page handler draws that text. GetWinformTitle and WriteAlertInfo
 * send caught exceptions to AlertErrorInfo, and only a Yes answer leads to ErrorInfoUpload.
 * IsHasNewVersion compares the stored version setting with the remote one as plain strings.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Collections.Specialized;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using BLL;
using Model;
using DBUtility;
namespace UI
{
    public static class lorvalio
    {
        //小票内容
        public static PrintDocument PrintReceipt = new PrintDocument();
        /// <summary>
        /// Shared state that the page handler reads at each page event, so it must hold the full
        /// receipt text before Print() is called.
        /// </summary>
        public static string PrintStr = "";
        static lorvalio()
        {
            // A static constructor runs once, so the handler is attached a single time no matter
            // how many callers print.
            PrintReceipt.PrintPage += pdoc_PrintReceipt_PrintPage;
        }
        public static void pdoc_PrintReceipt_PrintPage(Object sender, PrintPageEventArgs ev)
        {
            // The font, the brush and the string format are built on every page event and disposed
            // at its end.
            Font fnt = new Font("宋体", 8.75f);
            //等线打印要用SolidBrush
            SolidBrush brush1 = new SolidBrush(Color.Black);
            StringFormat format = new StringFormat();
            //打印开始X坐标
            float x = 0.0F;
            //打印开始Y坐标
            float y = 0.0F;

            // Newlines become '#' before the split, so a '#' already in the text also starts a new
            // row; with "\r\n" endings a '\r' stays at the end of each row.
            string print = PrintStr.Replace("\n", "#");
            
            // "A\nB#C" becomes "A#B#C" and splits into three rows: A, B and C.
            string[] printArray = print.Split('#');
            int count = 0;
            foreach (string printString in printArray)
            {
                // Row n is drawn at y = n times the font's line height for this Graphics.
                // HasMorePages is left false, so all rows go on one page.
                ev.Graphics.DrawString(printString,
                    fnt, brush1, x, y + (count++) * fnt.GetHeight(ev.Graphics), format);
            }
            fnt.Dispose();
            brush1.Dispose();
            format.Dispose();
        }
        /// <summary>
        /// 窗体风格的加载
        /// </summary>
        public static void FormStyleLoad()
        {
            // Relies on the static main form and toolbar instances already existing when this is
            // called.
            wf_MainForm.my_mainform.ColorStyleLoad();//加载工具栏的背包颜色
            wf_ToolBar.my_toolbar.ColorStyleLoad();//加载工具栏的背包颜色
            wf_MainForm.my_mainform.OpacityStyleLoad(); //加载窗体的透明状态
        }
        /// <summary>
        /// 通过菜单ID返回菜单名
        /// </summary>
        /// <param name="ToolID">菜单ID</param>
        /// <returns>菜单名称</returns>
        public static string GetWinformTitle(int ToolID)
        {
            BLL.Tool bll_tool = new BLL.Tool();
            String WinFormTitle = "";
            try
            {
                 // If the lookup or the ToolName access throws, the method returns the empty
                 // string it started with.
                 WinFormTitle = bll_tool.GetModel(ToolID).ToolName;
            }
            catch (Exception ex)
            {
                // The report is uploaded only when the user answers Yes in the error dialog.
                if (lorvalio.AlertErrorInfo(ex.ToString()) == DialogResult.Yes)
                {
                    lorvalio.ErrorInfoUpload(ex.ToString(),  "lorvalio");
                }
            }
            finally
            {
                bll_tool = null;
            }
            return WinFormTitle;
        }
        /// <summary>
        /// 写入提醒的内容
        /// </summary>
        /// <param name="IcoName"></param>
        /// <param name="OperateDesc"></param>
        /// <param name="Name"></param>
        /// <param name="OperateType"></param>
        /// <param name="CreateTime"></param>
        public static void WriteAlertInfo(string IcoName, string OperateDesc, string Name, string OperateType, DateTime CreateTime)
        {
            try
            {
                // The column order is description, name, operation type, then time. IcoName is the
                // image key that picks the row's icon from the list view's image list.
                ListViewItem item = new ListViewItem(new string[] { OperateDesc, Name, OperateType, CreateTime.ToString("yyyy-MM-dd HH:mm:ss") }, IcoName);
                // Inserting at index 0 puts the newest alert at the top.
                wf_AlertInfo.my_alertinfo.lv_info.Items.Insert(0, item);
            }
            catch (Exception ex)
            {
                if (lorvalio.AlertErrorInfo(ex.ToString())==DialogResult.Yes)
                {
                    lorvalio.ErrorInfoUpload(ex.ToString(), "wf_BillInfo");
                }
            }
        }
        /// <summary>
        /// 错误报告信息的上传
        /// </summary>
        /// <param name="ErrorInfo">错误报告信息</param>
        /// <param name="ClassName">发送错误报告的类别名称</param>
        public static void ErrorInfoUpload(string ErrorInfo,  string ClassName)
        {
            String sHostName = Dns.GetHostName();
            IPHostEntry myIPHost = Dns.GetHostEntry(sHostName);
            // The reported IP is the first address that DNS returns for this machine's host name,
            // which may be IPv4 or IPv6.
            String mylocalIP = myIPHost.AddressList[0].ToString();
            //错误报告上传的地址
            string PostURL = "http://updates.example/ErrorInfo";
            // DNS and network failures are not caught here and reach the caller.
            using (WebClient wc = new WebClient())
            {
                wc.Credentials = CredentialCache.DefaultCredentials;
                NameValueCollection PostValues = new NameValueCollection();
                PostValues.Add("ErrorInfo", ErrorInfo);
                PostValues.Add("ClassName", ClassName);
                PostValues.Add("IP", mylocalIP);
                // The three fields are sent as form-encoded name/value pairs.
                wc.UploadValues(PostURL, "POST", PostValues);
            }
        }
        /// <summary>
        /// 错误信息的提示
        /// </summary>
        /// <param name="ErrorInfo">错误报告窗体显示的信息</param>
        /// <returns>DialogResult</returns>
        public static DialogResult AlertErrorInfo(string ErrorInfo)
        {
            return MessageBox.Show("程序发生了不可预知的错误，对此我们表示深深的歉意！\n错误信息：" + ErrorInfo + "\n\n是否愿意反馈错误信息，以便我们进行处理？", "错误信息", MessageBoxButtons.YesNo, MessageBoxIcon.Error);//提示错误信息
        }
        /// <summary>
        /// 显示确认信息
        /// </summary>
        /// <param name="ErrorInfo">确认的类容</param>
        /// <param name="ErrorTitle">确认的标题</param>
        /// <returns>DialogResult</returns>
        public static DialogResult AlertInfo(string ErrorInfo, string ErrorTitle)
        {
            // The title is prefixed with nine spaces before the dialog gets it.
            wf_AlertDialog wf_Dialog = new wf_AlertDialog("         " + ErrorTitle, ErrorInfo);
            return wf_Dialog.ShowDialog();
        }
        /// <summary>
        /// 检测是否有新的升级版本
        /// </summary>
        /// <returns>是否有新版本</returns>
        public static bool IsHasNewVersion()
        {
            BLL.GlobalSet gs = new BLL.GlobalSet();
            WebClient wc = new WebClient();
            Stream studioXmlStream = null;
            try
            {
                string CurrentVersion = gs.GetValueByName(GlobalSetEnum.VersionNumber.ToString());
                //远程XML存放的位置
                string XmlURL = "http://updates.example/Upgrade.xml";
                //获取返回流
                // The request sends the logged-on Windows user's credentials, so an authenticated
                // update host can accept it.
                wc.Credentials = CredentialCache.DefaultCredentials;
                studioXmlStream = wc.OpenRead(XmlURL);

                //获取XML内容
                XmlDocument studioXml = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities named by the
                // downloaded XML.
                studioXml.XmlResolver = null;
                studioXml.Load(studioXmlStream);
                // Reads the Version element under the LorvaLio root. If either node is missing,
                // the null result throws and the catch returns false.
                XmlNode node = studioXml.SelectSingleNode("LorvaLio").SelectSingleNode("Version");
                string RemoteVersion = MethodTools.GetSpaceLeft(node.InnerText).Trim();
                // Any difference counts as a new version. A local "1.3" and a remote "1.2" also
                // return true.
                if (CurrentVersion == RemoteVersion)//获取最新版本号
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // A failed download, a missing LorvaLio/Version node or a settings read error is
                // treated as having no new version.
                return false;
            }
            finally
            {
                gs = null;
                // The finally block runs after either return, so the stream is closed and the
                // client disposed on every path.
                if (studioXmlStream != null) studioXmlStream.Close();
                wc.Dispose();
            }
        }
    }
}
