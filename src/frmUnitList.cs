/*
 * When the dialog is first shown, a BackgroundWorker opens a connection built from the network
 * settings and asks each station marked as connected, from id 1 to MaxUnitId, for its unit type.
 * Each result goes back through ReportProgress as a finished list row plus a percentage, and the
 * UI-thread handler adds both to the form. The form refuses to close while the worker runs. The
 * completion handler reports any error, fills the bar and enables Close. If Open fails, the loop
 * is skipped and the list stays empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorriDex
{
    // 接続中ユニット一覧ダイアログ（選択された局番ごとに機種を読み出す）
    public class frmUnitList : Form
    {
        private CAppSettings appSettings;
        private AppStatus appStatus;

        public frmUnitList(CAppSettings appSettings, AppStatus appStatus)
        {
            InitializeComponent();
            this.Font = AppConfig.AppFont;
            this.appSettings = appSettings;
            this.appStatus = appStatus;
        }

        private void InitializeComponent()
        {
            this.lvUnits = new System.Windows.Forms.ListView();
            this.chStation = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lvUnits
            // 
            this.lvUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chStation, this.chStatus, this.chType });
            this.lvUnits.FullRowSelect = true;
            this.lvUnits.Location = new System.Drawing.Point(12, 12);
            this.lvUnits.Name = "lvUnits";
            this.lvUnits.Size = new System.Drawing.Size(360, 212);
            this.lvUnits.TabIndex = 0;
            this.lvUnits.View = System.Windows.Forms.View.Details;
            this.chStation.Text = "Station";
            this.chStation.Width = 70;
            this.chStatus.Text = "Status";
            this.chStatus.Width = 100;
            this.chType.Text = "Type";
            this.chType.Width = 160;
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
            // frmUnitList
            // 
            this.ClientSize = new System.Drawing.Size(384, 302);
            this.Controls.Add(this.lvUnits);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUnitList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Units under connection";
            this.Shown += new System.EventHandler(this.frmUnitList_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUnitList_FormClosing);
            this.ResumeLayout(false);
        }

        private void frmUnitList_Shown(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// While the worker is busy, setting Cancel stops any close request, including the
        /// title-bar button, so the connection object is not left in use by a closed form.
        /// </summary>
        private void frmUnitList_FormClosing(object sender, FormClosingEventArgs e)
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
            AppConfig.setLocalize();

            using (MCComm modbus = MCComm.createComm(appSettings.Network))
            {
                if (!modbus.Open())
                {
                    return;
                }
                // total is the divisor for the percentage: with 4 connected stations, the second
                // row reports 100*2/4 = 50.
                int total = appSettings.Stations.numofUnits(1, appSettings.MaxUnitId + 1);
                int count = 0;
                for (int id = 1; id <= appSettings.MaxUnitId; id++)
                {
                    if (!appSettings.Stations.Connects[id])
                    {
                        continue;
                    }
                    KW9MParams unit = new KW9MParams();
                    // On failure, the status entry keeps whatever value it already held, and that
                    // value is still shown in the row.
                    if (unit.RecvUnitType((byte)id, modbus, appStatus))
                    {
                        appStatus.unitStatus[id] = AppStatus.UNIT_STATUS.CONNECT;
                    }
                    count++;
                    // The id is padded to three digits (7 gives "007"); an UNKNOWN type shows an
                    // empty cell, KW9M_ADVANCED shows "Advanced" and any other type shows
                    // "Standard".
                    backgroundWorker1.ReportProgress(100 * count / total, new ListViewItem(new string[] {
                        id.ToString("000"), appStatus.unitStatus[id].ToString(), (unit.KW_type == KWMParams.KW_Types.UNKNOWN) ? "" : (unit.KW_type == KWMParams.KW_Types.KW9M_ADVANCED) ? "Advanced" : "Standard" }));
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            // BackgroundWorker raises ProgressChanged on the thread that started it, here the UI
            // thread, so the controls can be touched directly.
            lvUnits.Items.Add((ListViewItem)e.UserState);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set when DoWork threw; the bar and Close button are still updated
            // afterwards, so the dialog can always be left once the worker ends.
            if (e.Error != null)
            {
                AppResource.ErrorMsgBox("STR_TRANMIT_FAILED", e.Error.Message);
            }
            progressBar1.Value = 100;
            btnClose.Enabled = true;
            btnClose.Focus();
        }

        private System.Windows.Forms.ListView lvUnits;
        private System.Windows.Forms.ColumnHeader chStation;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
