/*
 * Lets the user tick which station numbers, 1 to MaxUnitId, count as connected. Pressing OK writes
 * the ticks back and saves the settings.
 */
using System;
using System.Windows.Forms;

namespace NorriDex
{
    // 局番選択ダイアログ（StationSettings.Connects を 1..MaxUnitId で編集）
    public class frmStationSetup : Form
    {
        private CAppSettings appSettings;

        public frmStationSetup(CAppSettings appSettings)
        {
            InitializeComponent();
            this.Font = AppConfig.AppFont;
            this.appSettings = appSettings;

            for (int id = 1; id <= appSettings.MaxUnitId; id++)
            {
                // The item index is the id minus one; btnOK_Click relies on this mapping.
                clbStations.Items.Add(id.ToString("000"), appSettings.Stations.Connects[id]);
            }
        }

        private void InitializeComponent()
        {
            this.clbStations = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbStations
            // 
            this.clbStations.CheckOnClick = true;
            this.clbStations.ColumnWidth = 60;
            this.clbStations.Location = new System.Drawing.Point(12, 12);
            this.clbStations.MultiColumn = true;
            this.clbStations.Name = "clbStations";
            this.clbStations.Size = new System.Drawing.Size(496, 304);
            this.clbStations.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(320, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(418, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmStationSetup
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 364);
            this.Controls.Add(this.clbStations);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStationSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Station numbers";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbStations.Items.Count; i++)
            {
                // Ids above the listed range are left unchanged.
                appSettings.Stations.Connects[i + 1] = clbStations.GetItemChecked(i);
            }
            // The settings are saved before the OK DialogResult closes the dialog; Cancel discards
            // the ticks.
            appSettings.Save();
        }

        private System.Windows.Forms.CheckedListBox clbStations;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
