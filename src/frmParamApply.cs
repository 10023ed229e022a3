/*
 * Runs a parameter write, or a read-back check, on each connected unit in the range
 * unitMin..unitMax, and lists one result line per unit. The caller sets the public fields before
 * showing the form. Shown records the start time and starts the background worker. DoWork copies
 * unitParams for each unit, sends or reads it, judges the result with isSame and reports a text
 * line. ProgressChanged adds that line on the UI thread. RunWorkerCompleted enables Close, and
 * FormClosing refuses to close while the worker is busy.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorriDex
{
    // パラメータ適用中／一斉設定後の検証 情報表示ダイアログ
    public class frmParamApply : Form
    {
        public KWMParamsContainer unitParams;  // 書き込む（比較する）パラメータ
        public int unitMin;
        public int unitMax;
        public MCComm modbus;                  // 接続済みの通信ハンドル
        /// <summary>
        /// This flag and modeClock/modeManual pick one of six Send/Recv calls per unit; modeClock
        /// takes priority if both are set.
        /// </summary>
        public bool modeApply = false;         // true:範囲書き込み false:一斉設定後の読み出し検証
        public bool modeClock = false;
        public bool modeManual = false;

        private CAppSettings appSettings;
        private AppStatus appStatus;
        private DateTime tStart;

        public frmParamApply(CAppSettings appSettings, AppStatus appStatus)
        {
            InitializeComponent();
            this.Font = AppConfig.AppFont;
            this.appSettings = appSettings;
            this.appStatus = appStatus;
            this.unitParams = new KWMParamsContainer();
            this.unitMin = 1;
            this.unitMax = appSettings.MaxUnitId;
        }

        private void InitializeComponent()
        {
            this.lbResult = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lbResult
            // 
            this.lbResult.Location = new System.Drawing.Point(12, 12);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(360, 212);
            this.lbResult.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 234);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(282, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // frmParamApply
            // 
            this.ClientSize = new System.Drawing.Size(384, 302);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParamApply";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply / Verify";
            this.Shown += new System.EventHandler(this.frmParamApply_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmParamApply_FormClosing);
            this.ResumeLayout(false);
        }

        private void frmParamApply_Shown(object sender, EventArgs e)
        {
            // This must be set before the worker starts, because isSame's clock tolerance is
            // measured from this moment.
            tStart = DateTime.Now;
            backgroundWorker1.RunWorkerAsync();
        }

        private void frmParamApply_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 通信中は閉じない
            e.Cancel = backgroundWorker1.IsBusy;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread before any AppResource string is built there.
            AppConfig.setLocalize();

            // This total is the denominator for the percentage; with 4 connected units, the third
            // report gives 100*3/4 = 75.
            int total = appSettings.Stations.numofUnits(unitMin, unitMax + 1);
            int count = 0;
            for (int id = unitMin; id <= unitMax; id++)
            {
                if (!appSettings.Stations.Connects[id])
                {
                    continue;
                }
                // 機器ごとに複製して書き込み／読み出し（読めない項目は元の値のまま比較）
                KWMParamsContainer p = unitParams.Duplicate();
                bool ok;
                if (modeApply)
                {
                    // Each unit gets a fresh copy, so one unit's replies never leak into the next
                    // unit's comparison.
                    ok = modeClock ? p.SendClock((byte)id, modbus, appStatus, null)
                        : modeManual ? p.SendManParams((byte)id, modbus, appStatus, null)
                        : p.SendParams((byte)id, modbus, appStatus, null);
                }
                else
                {
                    ok = modeClock ? p.RecvClock((byte)id, modbus, appStatus, null)
                        : modeManual ? p.RecvManParams((byte)id, modbus, appStatus, null)
                        : p.RecvParams((byte)id, modbus, appStatus, null);
                }

                string strResult;
                if (!ok)
                {
                    strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", id.ToString("000"));
                }
                else if (isSame(p))
                {
                    strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                }
                else
                {
                    strResult = AppResource.GetString("STR_VERIFY_MISMATCH");
                }
                // count only grows for connected units, so the percentage reaches 100 on the last
                // one.
                count++;
                backgroundWorker1.ReportProgress(100 * count / total, id.ToString("000") + ": " + strResult);
            }
        }

        private bool isSame(KWMParamsContainer p)
        {
            if (modeClock)
            {
                // 時計は進むので、書いた時刻から開始後の経過時間(+5秒)以内なら一致
                TimeSpan d = p.KW9M.dtClock - unitParams.KW9M.dtClock;
                // If the run started 20 s ago, the clock read back must lie from 0 to 25 s after
                // the reference clock; an earlier value counts as a mismatch.
                return d >= TimeSpan.Zero && d <= DateTime.Now - tStart + TimeSpan.FromSeconds(5);
            }
            if (modeManual)
            {
                return unitParams.isEqualManual(p);
            }
            return unitParams.isEqual(p);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            lbResult.Items.Add(e.UserState);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This forces the bar to full even after an exception, whose message is then added as
            // the last line.
            progressBar1.Value = 100;
            if (e.Error != null)
            {
                lbResult.Items.Add(e.Error.Message);
            }
            btnClose.Enabled = true;
            btnClose.Focus();
        }

        private System.Windows.Forms.ListBox lbResult;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
