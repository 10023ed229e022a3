/*
 * Drives the parameter-apply, comm-setup, station-setup and unit-list dialogs against a KW9MDevice
 * server serving units 1 and 2. Unit 3 is also enabled in the station list but never answers. The
 * constructor gives each test fresh settings and status, and Dispose stops the server. Dialogs
 * that talk to units do their work in the background, so ShowAndWait pumps messages until btnClose
 * is enabled before any result is read.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using KW9MDevice;
using NorriDex;
using Xunit;

namespace NorriDex.Tests
{
    // ダイアログ (一括設定・照合, 通信設定, 局番選択, 接続中の機器): 機器の代わりに KW9MDevice (stubs) を 1, 2 番で起動する
    public class DialogTests : IDisposable
    {
        private DeviceServer server;
        private CAppSettings settings = new CAppSettings();
        private AppStatus status = new AppStatus();

        public DialogTests()
        {
            // CAppSettings.Save の書き先を一時フォルダへ
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "NorriDexDialogTests"));
            // Only units 1 and 2 answer, so every range from 1 to 3 meets exactly one silent unit.
            server = new DeviceServer(new byte[] { 1, 2 }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KW9MDevice.registers"));
            server.Start(0, 0);
            NetworkSettings n = settings.Network;
            n.Tcp.IP_Address = "127.0.0.1";
            n.Tcp.RemotePort = server.TcpPort;
            n.Tcp.broadcastInterval = 10;
            // A short timeout with no retry keeps the silent unit's failure quick.
            n.Timeout = 300;
            n.Retry = 0;
            settings.Stations.Connects[1] = true;
            settings.Stations.Connects[2] = true;
            settings.Stations.Connects[3] = true;  // 応答しない局
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static T Find<T>(Form f, string name) where T : Control
        {
            // Searches the whole control tree and takes the first match. A missing name throws
            // rather than returning null.
            return (T)f.Controls.Find(name, true)[0];
        }

        // 表示して、閉じるボタンが有効になる(処理完了)までメッセージを回す
        private static void ShowAndWait(Form f)
        {
            // BackgroundWorker の報告をこのスレッドのメッセージループへ
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            f.Show();
            Button btnClose = Find<Button>(f, "btnClose");
            // Waits up to 3000 × 10 ms, about 30 seconds, and then fails the test if the dialog's
            // work has not finished.
            for (int i = 0; i < 3000 && !btnClose.Enabled; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(btnClose.Enabled);
        }

        private string[] RunParamApply(KWMParamsContainer unitParams, bool modeApply)
        {
            // Runs frmParamApply over units 1 to 3 on its own open connection, in apply or verify
            // mode, and returns the lines of lbResult.
            using (MCComm modbus = MCComm.createComm(settings.Network))
            using (frmParamApply dlg = new frmParamApply(settings, status))
            {
                Assert.True(modbus.Open());
                unitParams.KW9M.CopyTo(dlg.unitParams.KW9M);
                dlg.modbus = modbus;
                dlg.modeApply = modeApply;
                dlg.unitMin = 1;
                dlg.unitMax = 3;
                ShowAndWait(dlg);
                ListBox lb = Find<ListBox>(dlg, "lbResult");
                string[] lines = new string[lb.Items.Count];
                lb.Items.CopyTo(lines, 0);
                dlg.Close();
                return lines;
            }
        }

        [Fact]
        public void RangeApplyWritesServedUnitsAndListsUnservedAsFailed()
        {
            KWMParamsContainer p = new KWMParamsContainer();
            p.KW9M.ResponseTime = 7;
            // ResponseTime lands in register 54, so both served units must hold 7 afterwards. Unit
            // 3 gets a failure line carrying its three-digit number, and its status becomes ERROR.
            string[] lines = RunParamApply(p, true);

            Assert.Equal(new string[] {
                "001: " + AppResource.GetString("STR_COMMUNICATION_SUCCESS"),
                "002: " + AppResource.GetString("STR_COMMUNICATION_SUCCESS"),
                "003: " + AppResource.FormatString("STR_COMMUNICATION_FAILED", "003") }, lines);
            Assert.Equal(7, server.GetRegister(1, 54));
            Assert.Equal(7, server.GetRegister(2, 54));
            Assert.Equal(AppStatus.UNIT_STATUS.ERROR, status.unitStatus[3]);
        }

        [Fact]
        public void VerifyAfterBroadcastListsDifferingUnit()
        {
            KWMParamsContainer p = new KWMParamsContainer();
            p.KW9M.ResponseTime = 8;
            using (MCComm modbus = MCComm.createComm(settings.Network))
            {
                Assert.True(modbus.Open());
                // A broadcast to unit 0 without a progress callback writes ResponseTime 8 to every
                // served unit, so all of them match p before the change below.
                Assert.True(p.SendParams(0, modbus, status, null));
            }
            server.SetRegister(2, 97, 5);   // 2番の輝度だけ変わった

            // Verify mode reads back and compares. Unit 1 matches, unit 2 differs only in the
            // register changed above, and unit 3 cannot be read.
            string[] lines = RunParamApply(p, false);

            Assert.Equal(new string[] {
                "001: " + AppResource.GetString("STR_COMMUNICATION_SUCCESS"),
                "002: " + AppResource.GetString("STR_VERIFY_MISMATCH"),
                "003: " + AppResource.FormatString("STR_COMMUNICATION_FAILED", "003") }, lines);
        }

        [Fact]
        public void CommSetupOkGivesSettingsForEachCommClass()
        {
            // (ネットワーク, プロトコル) → createComm の選ぶクラス
            object[][] cases = {
                new object[] { 0, 0, typeof(MCModbusRtu) },
                new object[] { 1, 0, typeof(MCModbusTcp) },
                new object[] { 1, 1, typeof(MCModbusRtuOnEth) },
                new object[] { 2, 0, typeof(MCMewtocol) } };
            // Each case picks network and protocol indexes and presses OK. It then checks that
            // createComm builds the expected class from both the in-memory settings and a freshly
            // loaded copy, so OK must also have saved them.
            foreach (object[] c in cases)
            {
                using (frmCommSetup dlg = new frmCommSetup(settings))
                {
                    dlg.Show();
                    Find<ComboBox>(dlg, "cbNetwork").SelectedIndex = (int)c[0];
                    Find<ComboBox>(dlg, "cbProtocol").SelectedIndex = (int)c[1];
                    Find<Button>(dlg, "btnOK").PerformClick();
                }
                CAppSettings saved = new CAppSettings();
                Assert.True(saved.Load());
                foreach (CAppSettings s in new CAppSettings[] { settings, saved })
                {
                    using (MCComm comm = MCComm.createComm(s.Network))
                    {
                        Assert.IsType((Type)c[2], comm);
                    }
                }
            }
        }

        [Fact]
        public void StationSetupOkKeepsCheckedIdsAndCancelDropsThem()
        {
            // Cancel runs first, so the shared settings still hold the original choices when the
            // OK pass starts. List index i is station i + 1, so stations 1 to 3 start checked and
            // station 4 does not.
            foreach (bool ok in new bool[] { false, true })
            {
                using (frmStationSetup dlg = new frmStationSetup(settings))
                {
                    dlg.Show();
                    CheckedListBox clb = Find<CheckedListBox>(dlg, "clbStations");
                    Assert.Equal(new bool[] { true, true, true, false },
                        new bool[] { clb.GetItemChecked(0), clb.GetItemChecked(1), clb.GetItemChecked(2), clb.GetItemChecked(3) });
                    clb.SetItemChecked(1, false);   // 2番を外し
                    clb.SetItemChecked(9, true);    // 10番を選ぶ
                    Find<Button>(dlg, ok ? "btnOK" : "btnCancel").PerformClick();
                }
                // After Cancel, station 2 stays on and station 10 stays off. After OK, both
                // changes are applied.
                Assert.Equal(!ok, settings.Stations.Connects[2]);
                Assert.Equal(ok, settings.Stations.Connects[10]);
            }
        }

        [Fact]
        public void UnitListShowsServedUnitConnectedAndUnservedAsError()
        {
            // With station 2 off, the list holds only stations 1 and 3. The served unit shows
            // CONNECT with its type, and the silent unit shows ERROR.
            settings.Stations.Connects[2] = false;
            using (frmUnitList dlg = new frmUnitList(settings, status))
            {
                ShowAndWait(dlg);
                ListView lv = Find<ListView>(dlg, "lvUnits");
                Assert.Equal(2, lv.Items.Count);
                Assert.Equal(new string[] { "001", "CONNECT", "Advanced" },
                    new string[] { lv.Items[0].SubItems[0].Text, lv.Items[0].SubItems[1].Text, lv.Items[0].SubItems[2].Text });
                Assert.Equal(new string[] { "003", "ERROR" },
                    new string[] { lv.Items[1].SubItems[0].Text, lv.Items[1].SubItems[1].Text });
                dlg.Close();
            }
        }
    }
}
