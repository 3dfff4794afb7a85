/*************************************************
 * 功能：统一公共方法类
*************************************************/
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Web.Security;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace DBUtility
{
    /// <summary>
    /// Groups the helpers the application shares: editing its XML configuration, splitting strings,
    /// MD5 hashing, DES encryption, day and time arithmetic, and a network check. Each XML method
    /// loads the file from disk again and, when it changes something, saves it straight away. No
    /// document is cached between calls, so the last save replaces whatever was in the file.
    /// </summary>
    public static class MethodTools
    {
        #region 统一XML节点相关方法

        /// <summary>
        /// 检查配置文件节点是否存在
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <returns>结果</returns>
        public static bool ExistXMLNode(string FileName, string NodeName)
        {
            XmlDocument xDoc = new XmlDocument();
            // The path is the Configuration folder under the executable's startup directory. Load
            // throws if the file does not exist or is not well-formed XML.
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            // NodeName is evaluated as an XPath relative to the root element. If the root element
            // has a different name, the first SelectSingleNode returns null and the second call
            // throws NullReferenceException. The same applies to every method below.
            XmlNode xni = xDoc.SelectSingleNode("LorvaLio").SelectSingleNode(NodeName);
            return xni != null;
        }

        /// <summary>
        /// 检查配置指定节点文本值是否存在
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <param name="NodeText">暂时检测的节点值</param>
        /// <returns>若存在则返回存在文本值在同名节点中的索引值，若不存在则返回-1</returns>
        public static int ExistXMLNode(string FileName, string NodeName, string NodeText)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            // The index counts only children with this name, in document order. For example, if
            // the texts are a, b, a, searching for "a" returns 0, because only the first match is
            // reported. This index is the same kind that AddXMLNode takes for placement.
            XmlNodeList xnlist = xDoc.SelectSingleNode("LorvaLio").SelectNodes(NodeName);
            int NodeIndex = 0;
            foreach (XmlNode xni in xnlist)
            {
                if (xni.InnerText == NodeText)
                {
                    return NodeIndex;
                }
                NodeIndex++;
            }
            return -1;
        }      

        /// <summary>
        /// 获取单一的配置文件节点
        /// </summary>
        /// <param name="FileName">配置文件</param>
        /// <param name="NodeName">配置节点</param>
        /// <returns>配置节点</returns>
        public static XmlNode GetXMLNode(string FileName, string NodeName)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            // Returns the first match, or null. The node belongs to a document that is then
            // discarded, so edits made to it are never written to the file.
            return xDoc.SelectSingleNode("LorvaLio").SelectSingleNode(NodeName);
        }

        /// <summary>
        /// 获取一个配置文件节点集的方法。
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <returns>节点列表</returns>
        public static XmlNodeList GetXMLNodeList(string FileName, string NodeName)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            return xDoc.SelectSingleNode("LorvaLio").SelectNodes(NodeName);
        }

        /// <summary>
        /// 添加一个配置文件节点的方法
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <param name="NodeText">添加的配置节点值</param>
        public static void AddXMLNode(string FileName, string NodeName, string NodeText)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            XmlNode xnroot = xDoc.SelectSingleNode("LorvaLio");
            // CreateElement throws if NodeName is not a valid element name. Unlike the lookups
            // above, NodeName is used here as a literal name rather than as an XPath.
            XmlElement xe = xDoc.CreateElement(NodeName);
            xe.InnerText = NodeText;
            // The new element becomes the last child of the root, after every child whatever its
            // name.
            xnroot.AppendChild(xe);
            xDoc.Save(Application.StartupPath + "\\Configuration\\" + FileName);
        }

        /// <summary>
        /// 在指定位置添加一个配置文件节点的方法
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <param name="NodeText">添加的配置节点值</param>
        /// <param name="NodeIndex">插入位置在同名节点中的索引值</param>
        public static void AddXMLNode(string FileName, string NodeName, string NodeText, int NodeIndex)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            XmlNode xnroot = xDoc.SelectSingleNode("LorvaLio");
            XmlElement xe = xDoc.CreateElement(NodeName);
            xe.InnerText = NodeText;
            // With same-named nodes at indexes 0, 1 and 2 (count 3), an index of 3 inserts after
            // item 2, and an index of 1 inserts before the current item 1, so the new node takes
            // index 1. When the count is 0 and the index is 0, Item(-1) returns null and
            // InsertAfter(null) puts the node first in the root. An index above the count gives
            // null, and InsertBefore(null) appends the node at the end of the root.
            if (NodeIndex == xnroot.SelectNodes(NodeName).Count)
                xnroot.InsertAfter(xe, xnroot.SelectNodes(NodeName).Item(NodeIndex - 1));
            else
                xnroot.InsertBefore(xe, xnroot.SelectNodes(NodeName).Item(NodeIndex));
            xDoc.Save(Application.StartupPath + "\\Configuration\\" + FileName);
        }

        /// <summary>
        /// 删除一个配置文件节点的方法
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        public static void DelXMLNode(string FileName, string NodeName)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            XmlNode xnroot = xDoc.SelectSingleNode("LorvaLio");
            XmlNode xn = xnroot.SelectSingleNode(NodeName);
            // Only the first matching node is removed. If none matches, xn is null and RemoveChild
            // fails with an exception before Save runs, so the file is left unchanged.
            xnroot.RemoveChild(xn);
            xDoc.Save(Application.StartupPath + "\\Configuration\\" + FileName);
        }

        /// <summary>
        /// 删除一个配置文件指定节点的方法
        /// </summary>
        /// <param name="FileName">配置文件名称</param>
        /// <param name="NodeName">配置节点名称</param>
        /// <param name="NodeText">删除的配置节点值</param>
        public static void DelXMLNode(string FileName, string NodeName, string NodeText)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Configuration\\" + FileName);
            XmlNode xnroot = xDoc.SelectSingleNode("LorvaLio");
            // 在XML中指定删除一个节点（先取出全部匹配节点，再逐个删除）
            XmlNodeList xn = xnroot.SelectNodes(NodeName);
            // Copying the matches into a list lets nodes be removed while looping. Unlike the
            // index lookup, every node with equal text is removed. When nothing matches, the file
            // is still saved, with its content unchanged.
            foreach (XmlNode x in xn.Cast<XmlNode>().ToList())
            {
                // 如该元素节点值与指定的节点值相等则从XML文件中删除
                if (x.InnerText == NodeText)
                {
                    xnroot.RemoveChild(x);
                }
            }
            xDoc.Save(Application.StartupPath + "\\Configuration\\" + FileName);
        }

        #endregion

        #region 统一字符串处理相关方法

        /// <summary>
        /// 对字符串进行分割，获取左侧的值
        /// </summary>
        /// <param name="StrText">需要进行分割的原字符串</param>
        /// <returns>返回分割后位于左侧的字符串，无空格时返回原字符串</returns>
        public static string GetSpaceLeft(string StrText)
        {
            // For "ab cd ef" this returns "ab". A leading space yields an empty string, and a null
            // argument throws.
            return StrText.Split(' ')[0];
        }

        /// <summary>
        /// 对字符串进行分割，获取右侧的值
        /// </summary>
        /// <param name="StrText">需要进行分割的原字符串</param>
        /// <returns>返回分割后位于右侧的字符串</returns>
        public static string GetSpaceRight(string StrText)
        {
            // For "ab cd ef", IndexOf is 2, so Substring(3, 5) returns "cd ef", which is
            // everything after the first space. With no space, IndexOf is -1 and Substring(0,
            // Length) returns the whole string.
            return StrText.Substring(StrText.IndexOf(" ") + 1, StrText.Length - StrText.IndexOf(" ") - 1);
        }

        #endregion

        #region 统一构建MD5代码方法

        /// <summary>
        /// 获取MD5代码
        /// </summary>
        /// <param name="Str">明码</param>
        /// <param name="Code">MD5的位数</param>
        /// <returns>MD5密码</returns>
        public static string GetMD5Str(string Str, int Code)
        {
            if (Code == 16)
            {
                // The hash is 32 uppercase hex characters, so it is lowercased first. The
                // 16-character form keeps characters 8 through 23. Any Code other than 16 returns
                // the full 32 characters.
                return FormsAuthentication.HashPasswordForStoringInConfigFile(Str, "MD5").ToLower().Substring(8, 16);
            }
            else
            {
                return FormsAuthentication.HashPasswordForStoringInConfigFile(Str, "MD5").ToLower();
            }
        }

        #endregion

        #region 统一DES数据加密解密方式

        /// <summary>
        /// DES数据加密方式
        /// </summary>
        /// <param name="data">需要加密的明码字符串</param>
        /// <returns>返回经过加密后的密文信息</returns>
        public static string GetDESEncode(string data)
        {
            // DES needs a key of exactly 8 bytes and an IV of exactly 8 bytes, or CreateEncryptor
            // throws. Because both are fixed, the same input always encrypts to the same output.
            byte[] Key = Encoding.ASCII.GetBytes("CHANGEME");
            byte[] IV = Encoding.ASCII.GetBytes("CHANGEME");
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            using (ICryptoTransform Encryptor = DES.CreateEncryptor(Key, IV))
            using (MemoryStream MStream = new MemoryStream())
            using (CryptoStream CStream = new CryptoStream(MStream, Encryptor, CryptoStreamMode.Write))
            using (StreamWriter SWriter = new StreamWriter(CStream))
            {
                SWriter.Write(data);
                SWriter.Flush();
                // FlushFinalBlock writes the last padded block. Without it, the stream would miss
                // the final bytes and the text could not be decrypted.
                CStream.FlushFinalBlock();
                SWriter.Flush();
                // GetBuffer returns the stream's whole internal array, which can be longer than
                // the data, so the Base64 conversion is bounded by Length.
                return Convert.ToBase64String(MStream.GetBuffer(), 0, (int)MStream.Length);
            }
        }

        /// <summary>
        /// DES数据解密方式
        /// </summary>
        /// <param name="data">需要解密的密文字符串</param>
        /// <returns>返回解密后的明码字符串</returns>
        public static string GetDESDecode(string data)
        {
            byte[] Key = Encoding.ASCII.GetBytes("CHANGEME");
            byte[] IV = Encoding.ASCII.GetBytes("CHANGEME");
            byte[] Buffer;
            try
            {
                // The replacements turn "_%_" back into "/" and "-%-" into "#". Base64 never
                // contains "%", so plain GetDESEncode output passes through unchanged.
                data = data.Replace("_%_", "/");
                data = data.Replace("-%-", "#");
                Buffer = Convert.FromBase64String(data);
            }
            catch
            {
                // Only input that is not valid Base64 returns null here. A wrong key or bad
                // padding throws CryptographicException later, during ReadToEnd, and that
                // exception is not caught.
                return null;
            }
            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            using (ICryptoTransform Decryptor = DES.CreateDecryptor(Key, IV))
            using (MemoryStream MStream = new MemoryStream(Buffer))
            using (CryptoStream CStream = new CryptoStream(MStream, Decryptor, CryptoStreamMode.Read))
            using (StreamReader SReader = new StreamReader(CStream))
            {
                // Both StreamReader and StreamWriter default to UTF-8, so the decoded text matches
                // what GetDESEncode received.
                return SReader.ReadToEnd();
            }
        }

        #endregion

        #region 统一获取日期变换数据方法

        /// <summary>
        /// 获取星期数
        /// </summary>
        /// <param name="dt">日期格式</param>
        /// <returns>当天星期值</returns>
        public static int GetWeekNum(DateTime dt)
        {
            // This maps Monday to 1 and Sunday to 7, whereas DayOfWeek itself numbers Sunday as 0.
            // The default branch is reached only by values outside the enum.
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    {
                        return 1;
                    }
                case DayOfWeek.Tuesday:
                    {// 今天是星期二
                        return 2;
                    }
                case DayOfWeek.Wednesday:
                    {// 今天是星期三
                        return 3;
                    }
                case DayOfWeek.Thursday:
                    {// 今天是星期四
                        return 4;
                    }
                case DayOfWeek.Friday:
                    {// 今天是星期五
                        return 5;
                    }
                case DayOfWeek.Saturday:
                    {// 今天是星期六
                        return 6;
                    }
                case DayOfWeek.Sunday:
                    {// 今天是星期日
                        return 7;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// 现在时间与当天8点整的时间差
        /// </summary>
        /// <param name="time1">现在时间</param>
        /// <param name="time2">当日8:00时间</param>
        /// <returns>返回现在时间和8:00的间隔分钟数</returns>
        public static int GetTimeCha(DateTime time1, DateTime time2)
        {
            TimeSpan ts1 = new TimeSpan(time1.Ticks);
            TimeSpan ts2 = new TimeSpan(time2.Ticks);
            // Subtracting tick counts ignores DateTime.Kind. The result is negative when time1 is
            // earlier than time2.
            TimeSpan ts = ts1.Subtract(ts2);
            // Convert.ToInt32 rounds to the nearest whole number, and exact halves go to the even
            // neighbour. For example, 08:30:45 against 08:00 gives 30.75, which becomes 31, and
            // 90.5 becomes 90.
            return Convert.ToInt32(ts.TotalMinutes);
        }

        #endregion

        #region 统一对网络状态进行判断的方法

        /// <summary>
        /// 用来检查网络状态的方法
        /// </summary>
        /// <returns>若网络可用则返回真值，若不可用则返回假值</returns>
        public static bool GetIsNetworkAvailable()
        {
            // This returns true when any interface other than loopback or tunnel is up. It does
            // not test whether a remote host can be reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        #endregion

    }
}
