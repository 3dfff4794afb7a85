/*
 * Checks MethodTools and SafeValidate by their asserted results: editing an XML settings file,
 * splitting on a space, MD5 strings, a reversible cipher, weekday numbers, minute differences, and
 * error labels and input checks. The XML test first rewrites its file, so each later call works on
 * a known list. No test here uses the database.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DBUtility;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Collects the text of every Printer node in document order, so one assertion can check
        /// the whole list.
        /// </summary>
        static string[] Printers()
        {
            return MethodTools.GetXMLNodeList("Printers.xml", "Printer").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        [Fact]
        public void XmlSettings_ExistGetListAddInsertAndDelete()
        {
            // Overwrites any earlier Printers.xml so the list always starts as A, B.
            File.WriteAllText(Path.Combine(Application.StartupPath, "Configuration", "Printers.xml"),
                "<LorvaLio><Printer>A</Printer><Printer>B</Printer></LorvaLio>");
            Assert.True(MethodTools.ExistXMLNode("Printers.xml", "Printer"));
            Assert.False(MethodTools.ExistXMLNode("Printers.xml", "Scanner"));
            // With a value, the result is the zero-based position of the matching node: B is
            // second, so 1; no match gives -1.
            Assert.Equal(1, MethodTools.ExistXMLNode("Printers.xml", "Printer", "B"));
            Assert.Equal(-1, MethodTools.ExistXMLNode("Printers.xml", "Printer", "Z"));
            Assert.Equal("A", MethodTools.GetXMLNode("Printers.xml", "Printer").InnerText);

            // C is appended (A,B,C), X goes in at index 1 (A,X,B,C), and Y at index 4, the end
            // (A,X,B,C,Y).
            MethodTools.AddXMLNode("Printers.xml", "Printer", "C");
            MethodTools.AddXMLNode("Printers.xml", "Printer", "X", 1);
            MethodTools.AddXMLNode("Printers.xml", "Printer", "Y", 4);
            Assert.Equal(new[] { "A", "X", "B", "C", "Y" }, Printers());

            // Without a value only the first Printer node, A, is removed.
            MethodTools.DelXMLNode("Printers.xml", "Printer");
            MethodTools.DelXMLNode("Printers.xml", "Printer", "C");
            Assert.Equal(new[] { "X", "B", "Y" }, Printers());
        }

        [Fact]
        public void MethodTools_SplitHashCipherWeekdayAndMinutes()
        {
            Assert.Equal("1.0.0", MethodTools.GetSpaceLeft("1.0.0 2026-12-01"));
            Assert.Equal("2026-12-01", MethodTools.GetSpaceRight("1.0.0 2026-12-01"));

            Assert.Equal("21232f297a57a5a743894a0e4a801fc3", MethodTools.GetMD5Str("admin", 32));
            // The 16-character form is the middle of the 32-character one, from index 8.
            Assert.Equal("7a57a5a743894a0e", MethodTools.GetMD5Str("admin", 16));

            string secret = MethodTools.GetDESEncode("会员 M001");
            Assert.NotEqual("会员 M001", secret);
            Assert.Equal("会员 M001", MethodTools.GetDESDecode(secret));
            // Input that is not base64 gives null instead of throwing.
            Assert.Null(MethodTools.GetDESDecode("not base64!"));

            // 14 December 2026 is a Monday and maps to 1; the Sunday after maps to 7.
            Assert.Equal(1, MethodTools.GetWeekNum(new DateTime(2026, 12, 14)));
            Assert.Equal(7, MethodTools.GetWeekNum(new DateTime(2026, 12, 20)));
            // The later time comes first: 9:30 minus 8:00 is 90 minutes.
            Assert.Equal(90, MethodTools.GetTimeCha(new DateTime(2026, 12, 14, 9, 30, 0), new DateTime(2026, 12, 14, 8, 0, 0)));
        }

        [Fact]
        public void SafeValidate_ShowsHidesErrorsAndChecksInput()
        {
            Label label = new Label();
            SafeValidate.DisplayError(label, new Point(5, 6), "必填");
            Assert.Equal(new Point(5, 6), label.Location);
            Assert.Equal("   必填", label.Text);
            Assert.True(label.Visible);
            SafeValidate.HideError(label);
            Assert.Equal(Point.Empty, label.Location);
            Assert.Equal("", label.Text);
            Assert.False(label.Visible);

            // Handled true means the key is blocked.
            Assert.Equal(new[] { false, false, false, true, true },
                new[] { 'a', '_', '\b', '-', '中' }.Select(c => { KeyPressEventArgs e = new KeyPressEventArgs(c); SafeValidate.FilterShuZiXia(e); return e.Handled; }));

            Assert.True(SafeValidate.IsShu("0123"));
            Assert.False(SafeValidate.IsShu("12a"));
            Assert.True(SafeValidate.IsJiaGe("12.34"));
            Assert.True(SafeValidate.IsJiaGe("0.5"));
            // More than two decimals, or a leading zero before another digit, is refused.
            Assert.False(SafeValidate.IsJiaGe("12.345"));
            Assert.False(SafeValidate.IsJiaGe("01.5"));
        }
    }
}
