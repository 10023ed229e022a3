/*
 * Register monitor window. Grid rows name a station, a hex register address, a data type, a weight
 * and a unit. Start copies the grid and the logging options into MonSettingsCtrl, opens a
 * connection and starts a one-second timer. Each tick reads every valid row, shows the value or a
 * cross, and when due appends a delimited row to a file named by the current file period. Stop and
 * closing the window release the connection and the log file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace NorriDex
{
    /// <summary>
    /// レジスタ値モニター画面（一定間隔で読み出し、ログに記録する）
    /// </summary>
    public class frmMonitor : System.Windows.Forms.Form
    {
        private CAppSettings appSettings;
        private MonSettingsCtrl monSettings = new MonSettingsCtrl();
        private MonDefaultCtrl monDefaults = new MonDefaultCtrl();
        private AutoCompleteStringCollection acNames = new AutoCompleteStringCollection();
        private MCComm comm = null;             // 実行中のみ
        private DateTime nextLog;               // 次の記録時刻
        /// <summary>
        /// Kept open across ticks and reopened only when the target path differs from logPath.
        /// </summary>
        private StreamWriter logWriter = null;
        private string logPath = null;

        public frmMonitor(CAppSettings settings)
        {
            InitializeComponent();
            appSettings = settings;
            monSettings.Load();
            monDefaults.Load();
            foreach (MonDefine d in monDefaults.Elements)
            {
                acNames.Add(d.Name.ToString());
            }
            // Addresses are shown as four hex digits, e.g. 300 becomes 012C, and RegType by enum
            // name to match the Type column items.
            foreach (MonData ln in monSettings.Lines)
            {
                dgvLines.Rows.Add(ln.Name, ln.StationNo, ln.RegAddr.ToString("X4"), ln.RegType.ToString(), ln.Weight, ln.Unit, ln.Logging);
            }
            LogSettings log = monSettings.Logging;
            chkLoggingOn.Checked = log.LoggingOn;
            txtLogDir.Text = log.pathDir;
            numSpan.Value = log.SpanNum;
            cbSpanUnit.SelectedIndex = (int)log.SpanUnit;
            cbSpanBase.SelectedIndex = (int)log.SpanBase;
            cbFileSpan.SelectedIndex = (int)log.FileSpan;
            cbDelimiter.Text = log.m_Delimiter;     // タブは"\t"の2文字
            numCodePage.Value = log.CodePage;
        }

        /// <summary>
        /// 時刻tを含むログファイルの始まり (WEEKはBeginningOfWeekから、MONTHはEndOfMonth日の翌日から)
        /// </summary>
        public static DateTime LogFileStart(DateTime t, LogSettings.ELogFileSpan span)
        {
            if (span == LogSettings.ELogFileSpan.WEEK)
            {
                // Steps back to the configured first weekday at midnight; e.g. with
                // BeginningOfWeek set to Monday, a Wednesday gives (3 - 1 + 7) % 7 = 2 days back.
                return t.Date.AddDays(-(((int)t.DayOfWeek - (int)AppConfig.BeginningOfWeek + 7) % 7));
            }
            if (span == LogSettings.ELogFileSpan.MONTH)
            {
                DateTime m = new DateTime(t.Year, t.Month, 1);
                // Days up to the cutoff belong to the period that began after the previous month's
                // cutoff; e.g. with EndOfMonth 20, 15 March falls in the period from 21 February.
                if (t.Day <= Math.Min(AppConfig.EndOfMonth, DateTime.DaysInMonth(t.Year, t.Month)))
                {
                    m = m.AddMonths(-1);
                }
                // A cutoff past the month length clamps to the last day, so 15 March gives 1
                // February plus 28 days, which is 1 March.
                return m.AddDays(Math.Min(AppConfig.EndOfMonth, DateTime.DaysInMonth(m.Year, m.Month)));   // 99は月末
            }
            // MINUTE, HALF_HOUR, HOUR, DAY: 時計の区切りで切り捨て
            long s = TimeSpan.FromMinutes(new int[] { 1, 30, 60, 1440 }[(int)span]).Ticks;
            // Span values 0 to 3 select 1, 30, 60 or 1440 minutes, and integer division floors the
            // ticks, e.g. 10:47 with HALF_HOUR gives 10:30.
            return new DateTime(t.Ticks / s * s);
        }

        /// <summary>
        /// JUST: tより後で、0時から記録間隔の倍数になる最初の時刻
        /// </summary>
        public static DateTime NextJustTime(DateTime t, TimeSpan span)
        {
            // Counts whole spans since midnight and adds one: 10:07:30 with a 5-minute span holds
            // 121 whole spans, giving 122 x 5 = 610 minutes, which is 10:10:00.
            return t.Date.AddTicks(((t - t.Date).Ticks / span.Ticks + 1) * span.Ticks);
        }

        /// <summary>
        /// 表の行と記録設定を設定へ戻す
        /// </summary>
        private void storeSettings()
        {
            // Count - 1 skips the new-row placeholder that the grid keeps as its last row.
            monSettings.newLines(dgvLines.Rows.Count - 1);     // 新規行を除く
            for (int i = 0; i < monSettings.Lines.Length; i++)
            {
                DataGridViewCellCollection c = dgvLines.Rows[i].Cells;
                MonData ln = monSettings.Lines[i];
                ln.Name = "" + c[0].Value;
                // A failed TryParse leaves 0, including for an empty cell; the address cell is
                // read as hex, e.g. 012C gives 300.
                int.TryParse("" + c[1].Value, out ln.StationNo);
                int.TryParse("" + c[2].Value, NumberStyles.HexNumber, null, out ln.RegAddr);
                // IndexOf gives -1 for an empty or unknown cell, and Math.Max turns that into the
                // first DataType.
                ln.RegType = (MonData.DataType)Math.Max(0, colType.Items.IndexOf(c[3].Value));
                double.TryParse("" + c[4].Value, out ln.Weight);
                ln.Unit = "" + c[5].Value;
                // A checkbox cell holds null until it is set, so only an explicit true turns
                // logging on.
                ln.Logging = true.Equals(c[6].Value);
            }
            LogSettings log = monSettings.Logging;
            log.LoggingOn = chkLoggingOn.Checked;
            log.pathDir = txtLogDir.Text;
            log.SpanNum = (int)numSpan.Value;
            log.SpanUnit = (LogSettings.ELogSpanUnit)cbSpanUnit.SelectedIndex;
            log.SpanBase = (LogSettings.ELogSpanBase)cbSpanBase.SelectedIndex;
            log.FileSpan = (LogSettings.ELogFileSpan)cbFileSpan.SelectedIndex;
            log.m_Delimiter = cbDelimiter.Text;
            log.CodePage = (int)numCodePage.Value;
        }

        private void setRunning(bool running)
        {
            // Locking the grid keeps grid row i matched to monSettings.Lines[i], which timer1_Tick
            // relies on when writing values.
            btnStart.Enabled = !running;
            btnStop.Enabled = running;
            gbLogging.Enabled = !running;
            dgvLines.ReadOnly = running;
            dgvLines.AllowUserToDeleteRows = !running;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Grid edits are copied in first so the timer reads the current rows; with
            // numofValidLines at 0, nothing starts.
            storeSettings();
            if (monSettings.numofValidLines == 0)
            {
                return;
            }
            comm = MCComm.createComm(appSettings.Network);
            if (!comm.Open())   // 失敗はOpenが表示する
            {
                comm = null;
                return;
            }
            LogSettings log = monSettings.Logging;
            // From start logs on the first tick; on the clock waits for the next multiple of the
            // span after midnight.
            nextLog = (log.SpanBase == LogSettings.ELogSpanBase.JUST) ? NextJustTime(DateTime.Now, log.SpanLogging) : DateTime.Now;
            setRunning(true);
            timer1.Start();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Also called from writeLog on a file error and from FormClosing, so each step
            // tolerates an already stopped state.
            timer1.Stop();
            if (comm != null)
            {
                comm.Close();
                comm = null;
            }
            if (logWriter != null)
            {
                logWriter.Close();
                logWriter = null;
                logPath = null;
            }
            setRunning(false);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();      // 読み出し中の再入を防ぐ
            DateTime now = DateTime.Now;
            MonData[] lines = monSettings.Lines;
            string[] values = new string[lines.Length];
            for (int i = 0; i < lines.Length && comm != null; i++)
            {
                MonData ln = lines[i];
                if (!ln.IsValid())
                {
                    continue;
                }
                short[] regs = new short[ln.getRegsterLength()];
                string s = "×";     // 読み出し失敗
                if (comm.RecvParams((byte)ln.StationNo, ln.RegAddr, regs.Length, regs))
                {
                    long v = ln.asmRegsterValue(regs);
                    if (ln.RegType == MonData.DataType.Hex4 || ln.RegType == MonData.DataType.Hex8)
                    {
                        // Four hex digits per register, e.g. a two-register value 0x12AB prints as
                        // 000012AB.
                        s = v.ToString("X" + regs.Length * 4);
                    }
                    else
                    {
                        // Other types are scaled by Weight, e.g. raw 1234 with weight 0.1 shows
                        // 123.4.
                        s = (v * ln.Weight).ToString();
                    }
                    values[i] = s;
                }
                dgvLines.Rows[i].Cells[colValue.Index].Value = s;
            }
            LogSettings log = monSettings.Logging;
            // A row is logged only with an open connection, logging on, at least one line marked
            // for logging, and the due time reached.
            if (comm != null && log.LoggingOn && monSettings.numofLoggingLines > 0 && now >= nextLog)
            {
                // From start adds one span to the previous due time, so a late tick does not shift
                // the schedule and missed rows catch up one per tick; on the clock recomputes from
                // now.
                nextLog = (log.SpanBase == LogSettings.ELogSpanBase.JUST) ? NextJustTime(now, log.SpanLogging) : nextLog + log.SpanLogging;
                writeLog(now, values);
            }
            if (comm != null)
            {
                // Restarted only while connected, so a stop during this pass, including one from
                // writeLog, leaves the timer off.
                timer1.Start();
            }
        }

        /// <summary>
        /// Logging指定の行の値を1行記録する。ファイルを開いたときは見出し行（名前[単位]）を書く
        /// </summary>
        private void writeLog(DateTime now, string[] values)
        {
            LogSettings log = monSettings.Logging;
            // The period start, formatted as yyyyMMdd_HHmm, ends the name, so with DAY every row
            // of one day goes to a file ending _0000.csv.
            string path = monSettings.LogDir + AppConfig.strLogPrefix + LogFileStart(now, log.FileSpan).ToString("yyyyMMdd_HHmm") + ".csv";
            string head = "Time";
            string row = now.ToString("yyyy-MM-dd HH:mm:ss");
            for (int i = 0; i < values.Length; i++)
            {
                if (monSettings.Lines[i].Logging)
                {
                    head += log.Delimiter + monSettings.Lines[i].Name + "[" + monSettings.Lines[i].Unit + "]";
                    row += log.Delimiter + values[i];
                }
            }
            try
            {
                if (path != logPath)
                {
                    if (logWriter != null)
                    {
                        logWriter.Close();
                    }
                    // Checked before opening, since the append-mode writer creates a missing file.
                    bool bNewFile = !File.Exists(path);
                    // Code page 0 uses AppConfig.AppEncoding; an unsupported code page throws, and
                    // the catch below handles it.
                    logWriter = new StreamWriter(path, true, (log.CodePage == 0) ? AppConfig.AppEncoding : System.Text.Encoding.GetEncoding(log.CodePage));
                    logPath = path;
                    if (bNewFile)
                    {
                        logWriter.WriteLine(head);
                    }
                }
                logWriter.WriteLine(row);
                if (AppConfig.AutoFlush)
                {
                    logWriter.Flush();
                }
            }
            catch (Exception ex)
            {
                // A failure stops monitoring and closes the writer, so timer1_Tick then sees comm
                // as null and stays stopped.
                btnStop_Click(null, null);
                AppResource.ShowMsgBox(ex.Message);
            }
        }

        // 名前の欄では.mondefの名前を候補に出す
        private void dgvLines_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox tb = e.Control as TextBox;
            if (tb != null)
            {
                tb.AutoCompleteCustomSource = acNames;
                tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // The grid reuses one editing TextBox across text columns, so autocomplete is
                // switched off again outside the Name column.
                tb.AutoCompleteMode = (dgvLines.CurrentCell.ColumnIndex == 0) ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
            }
        }

        // .mondefの名前を選ぶとアドレス・型・重み・単位を埋める
        private void dgvLines_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCellCollection c = dgvLines.Rows[e.RowIndex].Cells;
            foreach (MonDefine d in monDefaults.Elements)
            {
                // The loop has no break, so when several definitions share a name, the last one
                // fills the row.
                if (d.Name.ToString() == "" + c[0].Value)
                {
                    // These assignments raise CellValueChanged again, for columns 2 to 5, and the
                    // first check returns from those calls.
                    c[2].Value = d.getAddrInt().ToString("X4");
                    c[3].Value = d.RegType.ToString();
                    c[4].Value = d.Weight;
                    c[5].Value = d.Unit.ToString();
                }
            }
        }

        private void frmMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            btnStop_Click(null, null);
            storeSettings();
            monSettings.Save();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// colType items are the DataType names, and storeSettings maps a cell back by item index,
        /// so the item order follows the enum order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvLines = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLogging = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbLogging = new System.Windows.Forms.GroupBox();
            this.chkLoggingOn = new System.Windows.Forms.CheckBox();
            this.lbLogDir = new System.Windows.Forms.Label();
            this.txtLogDir = new System.Windows.Forms.TextBox();
            this.lbSpan = new System.Windows.Forms.Label();
            this.numSpan = new System.Windows.Forms.NumericUpDown();
            this.cbSpanUnit = new System.Windows.Forms.ComboBox();
            this.cbSpanBase = new System.Windows.Forms.ComboBox();
            this.lbFileSpan = new System.Windows.Forms.Label();
            this.cbFileSpan = new System.Windows.Forms.ComboBox();
            this.lbDelimiter = new System.Windows.Forms.Label();
            this.cbDelimiter = new System.Windows.Forms.ComboBox();
            this.lbCodePage = new System.Windows.Forms.Label();
            this.numCodePage = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.gbLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCodePage)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvLines
            // 
            this.dgvLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLines.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colStation,
            this.colAddr,
            this.colType,
            this.colWeight,
            this.colUnit,
            this.colLogging,
            this.colValue});
            this.dgvLines.Location = new System.Drawing.Point(8, 8);
            this.dgvLines.Size = new System.Drawing.Size(784, 262);
            this.dgvLines.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLines_EditingControlShowing);
            this.dgvLines.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLines_CellValueChanged);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Width = 200;
            // 
            // colStation
            // 
            this.colStation.HeaderText = "Station";
            this.colStation.Width = 60;
            // 
            // colAddr
            // 
            this.colAddr.HeaderText = "Address(hex)";
            this.colAddr.Width = 90;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.Items.AddRange(Enum.GetNames(typeof(MonData.DataType)));
            this.colType.Width = 90;
            // 
            // colWeight
            // 
            this.colWeight.HeaderText = "Weight";
            this.colWeight.Width = 60;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Width = 50;
            // 
            // colLogging
            // 
            this.colLogging.HeaderText = "Logging";
            this.colLogging.Width = 60;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 110;
            // 
            // gbLogging
            // 
            this.gbLogging.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.gbLogging.Controls.Add(this.chkLoggingOn);
            this.gbLogging.Controls.Add(this.lbLogDir);
            this.gbLogging.Controls.Add(this.txtLogDir);
            this.gbLogging.Controls.Add(this.lbSpan);
            this.gbLogging.Controls.Add(this.numSpan);
            this.gbLogging.Controls.Add(this.cbSpanUnit);
            this.gbLogging.Controls.Add(this.cbSpanBase);
            this.gbLogging.Controls.Add(this.lbFileSpan);
            this.gbLogging.Controls.Add(this.cbFileSpan);
            this.gbLogging.Controls.Add(this.lbDelimiter);
            this.gbLogging.Controls.Add(this.cbDelimiter);
            this.gbLogging.Controls.Add(this.lbCodePage);
            this.gbLogging.Controls.Add(this.numCodePage);
            this.gbLogging.Location = new System.Drawing.Point(8, 278);
            this.gbLogging.Size = new System.Drawing.Size(640, 114);
            this.gbLogging.Text = "Logging";
            // 
            // chkLoggingOn
            // 
            this.chkLoggingOn.Location = new System.Drawing.Point(12, 20);
            this.chkLoggingOn.Size = new System.Drawing.Size(104, 24);
            this.chkLoggingOn.Text = "Logging on";
            // 
            // lbLogDir
            // 
            this.lbLogDir.Location = new System.Drawing.Point(120, 24);
            this.lbLogDir.Size = new System.Drawing.Size(54, 20);
            this.lbLogDir.Text = "Folder";
            // 
            // txtLogDir
            // 
            this.txtLogDir.Location = new System.Drawing.Point(176, 20);
            this.txtLogDir.Size = new System.Drawing.Size(452, 22);
            // 
            // lbSpan
            // 
            this.lbSpan.Location = new System.Drawing.Point(12, 54);
            this.lbSpan.Size = new System.Drawing.Size(90, 20);
            this.lbSpan.Text = "Interval";
            // 
            // numSpan
            // 
            this.numSpan.Location = new System.Drawing.Point(110, 50);
            this.numSpan.Maximum = 3600;
            this.numSpan.Minimum = 1;
            this.numSpan.Size = new System.Drawing.Size(60, 22);
            // 
            // cbSpanUnit
            // 
            this.cbSpanUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpanUnit.Items.AddRange(new object[] {
            "sec",
            "min"});
            this.cbSpanUnit.Location = new System.Drawing.Point(176, 50);
            this.cbSpanUnit.Size = new System.Drawing.Size(60, 22);
            // 
            // cbSpanBase
            // 
            this.cbSpanBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpanBase.Items.AddRange(new object[] {
            "from start",
            "on the clock"});
            this.cbSpanBase.Location = new System.Drawing.Point(242, 50);
            this.cbSpanBase.Size = new System.Drawing.Size(120, 22);
            // 
            // lbFileSpan
            // 
            this.lbFileSpan.Location = new System.Drawing.Point(380, 54);
            this.lbFileSpan.Size = new System.Drawing.Size(110, 20);
            this.lbFileSpan.Text = "New file each";
            // 
            // cbFileSpan
            // 
            this.cbFileSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFileSpan.Items.AddRange(new object[] {
            "minute",
            "half hour",
            "hour",
            "day",
            "week",
            "month"});
            this.cbFileSpan.Location = new System.Drawing.Point(496, 50);
            this.cbFileSpan.Size = new System.Drawing.Size(132, 22);
            // 
            // lbDelimiter
            // 
            this.lbDelimiter.Location = new System.Drawing.Point(12, 84);
            this.lbDelimiter.Size = new System.Drawing.Size(90, 20);
            this.lbDelimiter.Text = "Delimiter";
            // 
            // cbDelimiter
            // 
            this.cbDelimiter.Items.AddRange(new object[] {
            ",",
            "\\t",
            ";"});
            this.cbDelimiter.Location = new System.Drawing.Point(110, 80);
            this.cbDelimiter.Size = new System.Drawing.Size(60, 22);
            // 
            // lbCodePage
            // 
            this.lbCodePage.Location = new System.Drawing.Point(300, 84);
            this.lbCodePage.Size = new System.Drawing.Size(190, 20);
            this.lbCodePage.Text = "Code page (0: default)";
            // 
            // numCodePage
            // 
            this.numCodePage.Location = new System.Drawing.Point(496, 80);
            this.numCodePage.Maximum = 65535;
            this.numCodePage.Size = new System.Drawing.Size(80, 22);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStart.Location = new System.Drawing.Point(692, 298);
            this.btnStart.Size = new System.Drawing.Size(100, 30);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(692, 340);
            this.btnStop.Size = new System.Drawing.Size(100, 30);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmMonitor
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.gbLogging);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Font = AppConfig.AppFont;
            this.Name = "frmMonitor";
            this.Text = "Monitor register value";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMonitor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.gbLogging.ResumeLayout(false);
            this.gbLogging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCodePage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvLines;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddr;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colLogging;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.GroupBox gbLogging;
        private System.Windows.Forms.CheckBox chkLoggingOn;
        private System.Windows.Forms.Label lbLogDir;
        private System.Windows.Forms.TextBox txtLogDir;
        private System.Windows.Forms.Label lbSpan;
        private System.Windows.Forms.NumericUpDown numSpan;
        private System.Windows.Forms.ComboBox cbSpanUnit;
        private System.Windows.Forms.ComboBox cbSpanBase;
        private System.Windows.Forms.Label lbFileSpan;
        private System.Windows.Forms.ComboBox cbFileSpan;
        private System.Windows.Forms.Label lbDelimiter;
        private System.Windows.Forms.ComboBox cbDelimiter;
        private System.Windows.Forms.Label lbCodePage;
        private System.Windows.Forms.NumericUpDown numCodePage;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Timer timer1;
    }
}
