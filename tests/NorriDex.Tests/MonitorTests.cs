/*
 * Calls the monitor form's start, tick and stop handlers directly, then checks the values shown in
 * the grid and the row written to the CSV log. It also checks the log-period and next-boundary
 * helpers on their own. Field and Call reach private members by name, and Call gives each handler
 * a null sender and EventArgs.Empty. The logging test writes into a fresh GUID-named directory and
 * deletes it at the end.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using KW9MDevice;
using Xunit;

namespace NorriDex.Tests
{
    public class MonitorTests
    {
        private static object Field(frmMonitor f, string name)
        {
            return typeof(frmMonitor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        private static void Call(frmMonitor f, string name)
        {
            typeof(frmMonitor).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ReadsWeightedValuesAndLogsARow()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mon" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (DeviceServer dev = new DeviceServer(new byte[] { 1 }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KW9MDevice.registers")))
            {
                dev.Start(0, 0);
                // With weight 0.1, the signed value shows in the grid as -1.
                dev.SetRegister(1, 59, 0xFFF6);     // -10
                CAppSettings s = new CAppSettings();
                s.Tcp.IP_Address = "127.0.0.1";
                s.Tcp.RemotePort = dev.TcpPort;
                s.Network.Timeout = 1000;
                using (frmMonitor f = new frmMonitor(s))
                {
                    DataGridView g = (DataGridView)Field(f, "dgvLines");
                    g.Rows.Clear();
                    // 3B is register 59 and 13E2 is register 5090, both on unit 1. The 32-bit row
                    // needs raw 123456 to show 1234.56 at weight 0.01.
                    g.Rows.Add("temp", 1, "3B", "Signed16", 0.1, "C", true);
                    g.Rows.Add("none", 1, "10", "Signed16", 1, "", true);     // 無いレジスタ: 失敗
                    g.Rows.Add("conv", 1, "13E2", "Unsigned32", 0.01, "", true);
                    ((CheckBox)Field(f, "chkLoggingOn")).Checked = true;
                    ((TextBox)Field(f, "txtLogDir")).Text = dir;
                    ((ComboBox)Field(f, "cbSpanBase")).SelectedIndex = 0;
                    ((ComboBox)Field(f, "cbFileSpan")).SelectedIndex = (int)LogSettings.ELogFileSpan.DAY;
                    Call(f, "btnStart_Click");
                    // The time is taken between start and the tick, so the expected file name
                    // falls in the same DAY period that the writer used.
                    DateTime t = DateTime.Now;
                    Call(f, "timer1_Tick");
                    Call(f, "btnStop_Click");

                    Assert.Equal("-1", g.Rows[0].Cells[7].Value);
                    Assert.Equal("×", g.Rows[1].Cells[7].Value);
                    Assert.Equal("1234.56", g.Rows[2].Cells[7].Value);
                    // The file name is the log prefix plus the period start formatted
                    // yyyyMMdd_HHmm. The header joins each name with its unit in brackets, and the
                    // failed row leaves an empty field.
                    string file = Path.Combine(dir, AppConfig.strLogPrefix + frmMonitor.LogFileStart(t, LogSettings.ELogFileSpan.DAY).ToString("yyyyMMdd_HHmm") + ".csv");
                    string[] rows = File.ReadAllLines(file);
                    Assert.Equal("Time,temp[C],none[],conv[]", rows[0]);
                    Assert.EndsWith(",-1,,1234.56", rows[1]);
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FileSpanAndJustEdges()
        {
            // The week start and month end are global, so they are saved here and restored in
            // finally.
            DayOfWeek week = AppConfig.BeginningOfWeek;
            int end = AppConfig.EndOfMonth;
            try
            {
                AppConfig.BeginningOfWeek = DayOfWeek.Monday;     // 2024-03-04 は月曜
                Assert.Equal(new DateTime(2024, 3, 4), frmMonitor.LogFileStart(new DateTime(2024, 3, 4), LogSettings.ELogFileSpan.WEEK));
                // With Monday as the first day, the last second of a Sunday still belongs to the
                // week that began six days earlier.
                Assert.Equal(new DateTime(2024, 2, 26), frmMonitor.LogFileStart(new DateTime(2024, 3, 3, 23, 59, 59), LogSettings.ELogFileSpan.WEEK));

                // An end day past the month's length is cut to its last day. So the last second of
                // a 29-day month stays in the period that began on its 1st, and the next period
                // begins on the following 1st.
                AppConfig.EndOfMonth = 99;
                Assert.Equal(new DateTime(2024, 2, 1), frmMonitor.LogFileStart(new DateTime(2024, 2, 29, 23, 59, 59), LogSettings.ELogFileSpan.MONTH));
                Assert.Equal(new DateTime(2024, 3, 1), frmMonitor.LogFileStart(new DateTime(2024, 3, 1), LogSettings.ELogFileSpan.MONTH));
                AppConfig.EndOfMonth = 30;      // 2月は29日で終わる
                // With end day 30, the period runs from the 1st through the 30th, and the 31st
                // starts the next period.
                Assert.Equal(new DateTime(2024, 3, 1), frmMonitor.LogFileStart(new DateTime(2024, 3, 30, 23, 59, 59), LogSettings.ELogFileSpan.MONTH));
                Assert.Equal(new DateTime(2024, 3, 31), frmMonitor.LogFileStart(new DateTime(2024, 3, 31), LogSettings.ELogFileSpan.MONTH));

                Assert.Equal(new DateTime(2024, 3, 4, 10, 0, 0), frmMonitor.LogFileStart(new DateTime(2024, 3, 4, 10, 29, 59), LogSettings.ELogFileSpan.HALF_HOUR));
                Assert.Equal(new DateTime(2024, 3, 4, 10, 30, 0), frmMonitor.LogFileStart(new DateTime(2024, 3, 4, 10, 30, 0), LogSettings.ELogFileSpan.HALF_HOUR));

                TimeSpan half = TimeSpan.FromMinutes(30);
                // NextJustTime returns the next multiple strictly after the given time. One second
                // before half past gives half past, exactly half past gives the next hour, and
                // 23:45 rolls over to midnight.
                Assert.Equal(new DateTime(2024, 3, 4, 10, 30, 0), frmMonitor.NextJustTime(new DateTime(2024, 3, 4, 10, 29, 59), half));
                Assert.Equal(new DateTime(2024, 3, 4, 11, 0, 0), frmMonitor.NextJustTime(new DateTime(2024, 3, 4, 10, 30, 0), half));
                Assert.Equal(new DateTime(2024, 3, 5), frmMonitor.NextJustTime(new DateTime(2024, 3, 4, 23, 45, 0), half));
            }
            finally
            {
                AppConfig.BeginningOfWeek = week;
                AppConfig.EndOfMonth = end;
            }
        }
    }
}
