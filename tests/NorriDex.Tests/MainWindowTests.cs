/*
 * Opens the main parameter window on a live KW9MDevice server. It checks loading and saving files,
 * reading and applying parameters, and the full register listing. The server and connection
 * settings come from the field initializers and constructor, and each test builds its form through
 * Open. Get reaches private controls by name through reflection. Run presses a button and pumps
 * messages until gbOperation is re-enabled, which marks the end of the background operation.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KW9MDevice;
using NorriDex;
using Xunit;

// Mono の WinForms は複数スレッドの画面を並行に扱えないので、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorriDex.Tests
{
    // 主画面 (ファイルの開閉と保存, 読込と設定, 全レジスタ表示): xvfb 上で開き、機器の代わりに KW9MDevice (stubs) を使う
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Starts units 1 to 3 before the constructor body runs.
        /// </summary>
        private DeviceServer dev = CommTests.StartDevice();
        private CAppSettings settings = new CAppSettings();
        private frmKWParams form;

        public MainWindowTests()
        {
            // BackgroundWorker の完了をこのスレッドのメッセージループへ
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The register definitions are loaded through frmKWParams.WellKnownRegs before any
            // form is created. The full listing test depends on them.
            frmKWParams.WellKnownRegs.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorriDex.exe.regdef"));
            settings.Network.Tcp.IP_Address = "127.0.0.1";
            settings.Network.Tcp.RemotePort = dev.TcpPort;
            settings.Network.Timeout = 1000;
        }

        public void Dispose()
        {
            // form is set only by Open, so every test has to call Open before Dispose runs.
            form.Dispose();
            dev.Dispose();
        }

        private T Get<T>(string name)
        {
            // Reads a private instance field of the form. A wrong name makes GetField return null,
            // and the call then throws.
            return (T)typeof(frmKWParams).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Open(string file)
        {
            form = new frmKWParams(settings, new AppStatus(), file);
            form.Show();
            Application.DoEvents();
        }

        // ボタンを押して通信の完了までメッセージを回す
        private void Run(string button)
        {
            Get<Button>(button).PerformClick();
            // Waits up to 1000 × 10 ms, about 10 seconds, and then requires the success text in
            // the status bar.
            for (int i = 0; i < 1000 && !Get<GroupBox>("gbOperation").Enabled; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal("Communication succeeded.", Get<ToolStripStatusLabel>("toolStripStatusLbComStat").Text);
        }

        [Fact]
        public void OpensFile_AndSaveWritesControls()
        {
            string file = Path.GetTempFileName();
            KWMParamsContainer p = new KWMParamsContainer();
            p.KW9M.PhaseWire = KW9MParams.PhaseWireSystem.PWS_3P4W;
            p.KW9M.VT_Ratio = 250;
            p.KW9M.ManParams[0].DT_valid = true;
            p.KW9M.ManParams[0].DT_Addr = 1000;
            p.KW9M.ManParams[0].DT_Value = 7;
            p.Save(file);

            Open(file);
            Assert.True(Get<RadioButton>("rb3P4W").Checked);
            // VT_Ratio is stored ×100, so 250 shows as 2.50 and 3.00 saves back as 300.
            Assert.Equal(2.50m, Get<NumericUpDown>("numVtRatio").Value);
            Assert.Equal("01000", Get<HexUpDown[]>("numDTaddr")[0].Text);
            // Item 1 was never set, so its address box is empty and its saved address stays -1.
            Assert.Equal("", Get<HexUpDown[]>("numDTaddr")[1].Text);
            Assert.False(form.Text.EndsWith("*"), form.Text);

            // 範囲外は直前の値に戻る
            NumericUpDown lum = Get<NumericUpDown>("numLuminance");
            lum.Value = lum.Maximum;
            Assert.Equal(3m, lum.Value);

            Get<NumericUpDown>("numVtRatio").Value = 3.00m;
            // An edit marks the title with " *" after the file name, and saving removes it again.
            Assert.EndsWith(Path.GetFileName(file) + " *", form.Text);
            Get<ToolStripButton>("SaveToolStripButton").PerformClick();
            Assert.EndsWith(Path.GetFileName(file), form.Text);

            p = new KWMParamsContainer();
            Assert.True(p.Load(file));
            File.Delete(file);
            Assert.Equal(300, p.KW9M.VT_Ratio);
            Assert.Equal(KW9MParams.PhaseWireSystem.PWS_3P4W, p.KW9M.PhaseWire);
            Assert.Equal(7, p.KW9M.ManParams[0].DT_Value);
            Assert.Equal(-1, p.KW9M.ManParams[1].DT_Addr);
        }

        [Fact]
        public void ReadThenApply_ChangesUnitRegisters()
        {
            Open(null);
            Run("btnRead");
            Assert.Equal(2.00m, Get<NumericUpDown>("numVtRatio").Value);
            Assert.True(Get<RadioButton>("rb1P3W").Checked);

            Get<NumericUpDown>("numVtRatio").Value = 3.50m;
            Get<RadioButton>("rb3P3W").Checked = true;
            Get<RadioButton>("rbOperationApplyOne").Checked = true;
            Run("btnApply");
            // Apply-one writes only unit 1. VT ratio 3.50 becomes 350 in register 58, 3P3W becomes
            // 2 in register 55, and unit 2 keeps 200.
            Assert.Equal(350, dev.GetRegister(1, 58));
            Assert.Equal(2, dev.GetRegister(1, 55));
            Assert.Equal(200, dev.GetRegister(2, 58));
        }

        [Fact]
        public void DisplayAll_FillsRowsFromRegdef()
        {
            Open(null);
            Get<TabControl>("tabSettings").SelectedTab = Get<TabPage>("tabPageMan");
            Run("btnAllDisplay");
            // Rows follow the order of the register definitions loaded in the constructor, each
            // showing a name and the value read from unit 1.
            Assert.Equal("Baud rate", Get<ComboBox[]>("comboDTWelknown")[0].Text);
            Assert.Equal(3m, Get<HexUpDown[]>("numDTvalue")[0].Value);
            // 時計 (HEX4) は16進表示
            Assert.Equal("Clock minute/second", Get<ComboBox[]>("comboDTWelknown")[11].Text);
            Assert.Equal("3045", Get<HexUpDown[]>("numDTvalue")[11].Text);
            // 30分デマンドの機器なので 30109-30111 は出ない (DependOn)
            Assert.Equal("Demand type", Get<ComboBox[]>("comboDTWelknown")[27].Text);
            Assert.Equal("30-minute demand method", Get<ComboBox[]>("comboDTWelknown")[28].Text);
            Assert.True(Get<CheckBox[]>("chkDTNo")[32].Checked);
            Assert.False(Get<CheckBox[]>("chkDTNo")[33].Checked);
        }
    }
}
