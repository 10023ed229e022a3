/*
 * Builds a row of controls for each KWMParams.NumOfManItems entry at run time, prepares the form
 * on load, and runs device reads and writes on a BackgroundWorker. ReadParams and ApplyParams fill
 * the shared bgParams object with a communication handle, a unit id or range, a mode and a
 * parameter container, then start backgroundWorkerParam. DoWork opens the handle and dispatches on
 * the mode to the container's send or receive method, passing func_ReportProgress so that progress
 * reaches ProgressChanged on the UI thread. enableControls locks the UI during a transfer and, on
 * every call, re-applies the station-number limits and the multi-unit rules. frmKWParams_Load
 * reads the conversion-rate arrays that CustumInitComponent creates.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace NorriDex
{
    public partial class frmKWParams : Form
    {
        /// <summary>
        /// Creates KWMParams.NumOfManItems rows of controls in panelDesignate and hides the
        /// designer's template controls. Each row copies the resource layout of the designer's
        /// first row and is shifted down by the designer's row spacing. The generated controls are
        /// stored in the chkDTNo, comboDTWelknown, numDTaddr, cbDTtype, numDTvalue and btnDTHelp
        /// arrays, indexed by row, and every row is wired to the same event handlers. The method
        /// also gathers the conversion-rate spin boxes into arrays.
        /// </summary>
        private void CustumInitComponent()
        {
            // Reads the layout stored for the designer controls whose names end in 1. Every
            // generated row reuses that layout as its template before its Top is offset.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmKWParams));

            // Layout is suspended on both the panel and the form while the controls are added, and
            // is resumed after the row loop.
            this.panelDesignate.SuspendLayout();
            this.SuspendLayout();

            //原designerが作成したコントロールを隠す
            this.chkDTNo1.Visible = false;
            this.chkDTNo2.Visible = false;

            this.comboDTWelknown1.Visible = false;
            this.numDTaddr1.Visible = false;
            this.cbDTtype1.Visible = false;
            this.numDTvalue1.Visible = false;
            this.btnDTHelp1.Visible = false;

            int t;
            int incTop;
            int incLocate;

            // Row pitch is the vertical distance between the designer's first and second check
            // boxes. Row k (counting from 0) is moved down by k times this value, so with a
            // 28-pixel pitch the third row sits 56 pixels below the template.
            incTop = this.chkDTNo2.Top - this.chkDTNo1.Top;
            // Sets the anchor label's Top to the panel height plus one pitch for each row after
            // the first, minus the anchor's distance below the first check box and its own height.
            this.lbBottomAnchor.Top = this.panelDesignate.Height + incTop * (KWMParams.NumOfManItems - 1) - (this.lbBottomAnchor.Top - this.chkDTNo1.Top) - this.lbBottomAnchor.Height;
            lbBottomAnchor.Text = "";

            // One slot per row. Inside the loop below, t-1 is the row index.
            chkDTNo = new CheckBox[KWMParams.NumOfManItems];
            comboDTWelknown = new ComboBox[KWMParams.NumOfManItems];
            numDTaddr = new HexUpDown[KWMParams.NumOfManItems];
            cbDTtype = new ComboBox[KWMParams.NumOfManItems];
            numDTvalue = new HexUpDown[KWMParams.NumOfManItems];
            btnDTHelp = new Button[KWMParams.NumOfManItems];
            
            // t counts rows from 1, and incLocate holds the accumulated Top offset of the current
            // row.
            t = 0;
            incLocate = 0;

            // i starts at 2 and steps by 10, so the loop runs exactly NumOfManItems times. Each
            // row owns the tab-index block 10k to 10k+5: check box i-2, text combo i-1, address i,
            // type i+1, value i+2, help button i+3. Row 0 gets 0 to 5 and row 1 gets 10 to 15.
            for(int i = 2; i < KWMParams.NumOfManItems * 10 + 2; i += 10)
            {
                string sn;
                // Three-digit row number used in control names, so row 1 is named chkDTNo001 while
                // its visible text is "1.".
                sn = string.Format("{0:000}", t + 1);
                t += 1;

                this.chkDTNo[t-1] = new System.Windows.Forms.CheckBox();
                this.panelDesignate.Controls.Add(this.chkDTNo[t-1]);
                // ApplyResources copies the template's location, size and other stored properties.
                // The row offset is added to Top only after this call, and the same order is kept
                // for every control in the row.
                resources.ApplyResources(this.chkDTNo[t-1], "chkDTNo1");
                this.chkDTNo[t-1].ForeColor = System.Drawing.SystemColors.ControlText;
                this.chkDTNo[t-1].Name = "chkDTNo" + sn;
                this.chkDTNo[t-1].UseVisualStyleBackColor = true;

                this.chkDTNo[t-1].Text = string.Format("{0:0}", t) + ".";
                this.chkDTNo[t-1].Top = this.chkDTNo[t-1].Top + incLocate;
                this.chkDTNo[t-1].TabIndex = i - 2;
                // Every row's check box is wired to the same CheckedChanged handler.
                this.chkDTNo[t-1].CheckedChanged += new System.EventHandler(this.chkDTNo_CheckedChanged);

                this.comboDTWelknown[t-1] = new System.Windows.Forms.ComboBox();
                this.panelDesignate.Controls.Add(this.comboDTWelknown[t-1]);
                this.comboDTWelknown[t-1].FormattingEnabled = true;
                resources.ApplyResources(this.comboDTWelknown[t-1], "comboDTWelknown1");
                this.comboDTWelknown[t-1].Name = "comboDTWelknown" + sn;
                this.comboDTWelknown[t-1].Top = this.comboDTWelknown[t-1].Top + incLocate;
                this.comboDTWelknown[t-1].TabIndex = i - 1;
                this.comboDTWelknown[t-1].SelectedIndexChanged += new System.EventHandler(this.comboDTWelknown_SelectedIndexChanged);
                this.comboDTWelknown[t-1].TextChanged += new System.EventHandler(this.comboDTWelknown_TextChanged);
                this.comboDTWelknown[t-1].Enter += new System.EventHandler(this.comboManItem_Enter);

                this.numDTaddr[t-1] = new HexUpDown();
                this.numDTaddr[t-1].nDecZeroPadding = 5;    // 10進は5桁%05d
                this.numDTaddr[t-1].nHexZeroPadding = 4;    // 16進は4桁%04X
                ((System.ComponentModel.ISupportInitialize)(numDTaddr[t-1])).BeginInit();
                this.panelDesignate.Controls.Add(this.numDTaddr[t-1]);
                resources.ApplyResources(this.numDTaddr[t-1], "numDTaddr1");
                // In the decimal(int[]) layout the low word 100000 gives an address maximum of
                // 100000.
                this.numDTaddr[t-1].Maximum = new decimal(new int[] {
                100000,
                0,
                0,
                0});
                // The fourth element sets only the sign bit of the decimal flags, so the minimum
                // is -1.
                this.numDTaddr[t-1].Minimum = new decimal(new int[] {
                1,
                0,
                0,
                -2147483648});
                this.numDTaddr[t-1].Name = "numDTaddr" + sn;
                this.numDTaddr[t-1].Top = this.numDTaddr[t-1].Top + incLocate;
                this.numDTaddr[t-1].TabIndex = i;
                this.numDTaddr[t-1].ValueChanged += new System.EventHandler(this.numManItem_ValueChanged);
                this.numDTaddr[t-1].Enter += new System.EventHandler(this.numManItem_Enter);
                this.numDTaddr[t-1].Leave += new System.EventHandler(this.numManItem_Leave);
                ((System.ComponentModel.ISupportInitialize)(numDTaddr[t-1])).EndInit();

                this.cbDTtype[t-1] = new System.Windows.Forms.ComboBox();
                this.panelDesignate.Controls.Add(this.cbDTtype[t-1]);
                // DropDownList restricts the type to the six resource strings added below, so the
                // user cannot type free text.
                this.cbDTtype[t-1].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbDTtype[t-1].FormattingEnabled = true;
                // The six item strings are read from the template's resources for every row, so
                // each type list has the same entries in the same order.
                this.cbDTtype[t-1].Items.AddRange(new object[] {
                resources.GetString("cbDTtype1.Items"),
                resources.GetString("cbDTtype1.Items1"),
                resources.GetString("cbDTtype1.Items2"),
                resources.GetString("cbDTtype1.Items3"),
                resources.GetString("cbDTtype1.Items4"),
                resources.GetString("cbDTtype1.Items5")});
                resources.ApplyResources(this.cbDTtype[t-1], "cbDTtype1");
                this.cbDTtype[t-1].Name = "cbDTtype" + sn;
                this.cbDTtype[t-1].Top = this.cbDTtype[t-1].Top + incLocate;
                this.cbDTtype[t-1].TabIndex = i + 1;
                cbDTtype[t-1].SelectedValueChanged += new System.EventHandler(this.cbDTtype_SelectedValueChanged);
                cbDTtype[t-1].Enter += new System.EventHandler(this.comboManItem_Enter);

                this.numDTvalue[t-1] = new HexUpDown();
                this.numDTvalue[t-1].nHexZeroPadding = -1;  // 16進は4桁でパディングしない
                ((System.ComponentModel.ISupportInitialize)(numDTvalue[t-1])).BeginInit();
                this.panelDesignate.Controls.Add(this.numDTvalue[t-1]);
                resources.ApplyResources(this.numDTvalue[t-1], "numDTvalue1");
                // The bits {0,1,0,0} put 1 in the middle 32-bit word, so the value maximum is 2^32
                // = 4294967296. The minimum below is again -1.
                this.numDTvalue[t-1].Maximum = new decimal(new int[] {
                0,
                1,
                0,
                0});
                this.numDTvalue[t-1].Minimum = new decimal(new int[] {
                1,
                0,
                0,
                -2147483648});
                this.numDTvalue[t-1].Name = "numDTvalue" + sn;
                this.numDTvalue[t-1].Top = this.numDTvalue[t-1].Top + incLocate;
                this.numDTvalue[t-1].TabIndex = i + 2;
                this.numDTvalue[t-1].ValueChanged += new System.EventHandler(this.numManItem_ValueChanged);
                this.numDTvalue[t-1].Enter += new System.EventHandler(this.numManItem_Enter);
                this.numDTvalue[t-1].Leave += new System.EventHandler(this.numManItem_Leave);
                ((System.ComponentModel.ISupportInitialize)(numDTvalue[t-1])).EndInit();

                this.btnDTHelp[t-1] = new System.Windows.Forms.Button();
                this.panelDesignate.Controls.Add(this.btnDTHelp[t-1]);
                // The help button gets a transparent back colour with visual-style colouring
                // turned off and a zero-width flat border.
                this.btnDTHelp[t-1].BackColor = System.Drawing.Color.Transparent;
                resources.ApplyResources(this.btnDTHelp[t-1], "btnDTHelp1");
                this.btnDTHelp[t-1].Name = "btnDTHelp" + sn;
                this.btnDTHelp[t-1].UseVisualStyleBackColor = false;
                this.btnDTHelp[t-1].FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
                this.btnDTHelp[t-1].FlatAppearance.BorderSize = 0;
                // All rows share one Click handler.
                this.btnDTHelp[t-1].Click += new System.EventHandler(this.btnDTHelp_Click);
                this.btnDTHelp[t-1].Top = this.btnDTHelp[t-1].Top + incLocate;
                this.btnDTHelp[t-1].TabIndex = i + 3;

                // The offset is advanced after every control in the row has used it, so the first
                // row stays at the template position.
                incLocate += incTop;
            }

            // ResumeLayout(false) skips the immediate layout pass. The explicit PerformLayout
            // calls then lay out the panel first and the form second.
            this.panelDesignate.ResumeLayout(false);
            this.panelDesignate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            // Gathers five designer spin boxes per direction into arrays. Index 0 is the control
            // without a suffix and indexes 1 to 4 are the T1 to T4 controls. frmKWParams_Load
            // sizes its saved-value arrays from these lengths.
            this.numConversionRatePlusT = new NumericUpDown[5];
            this.numConversionRatePlusT[0] = this.numConversionRatePlus;
            this.numConversionRatePlusT[1] = this.numConversionRatePlusT1;
            this.numConversionRatePlusT[2] = this.numConversionRatePlusT2;
            this.numConversionRatePlusT[3] = this.numConversionRatePlusT3;
            this.numConversionRatePlusT[4] = this.numConversionRatePlusT4;

            this.numConversionRateMinusT = new NumericUpDown[5];
            this.numConversionRateMinusT[0] = this.numConversionRateMinus;
            this.numConversionRateMinusT[1] = this.numConversionRateMinusT1;
            this.numConversionRateMinusT[2] = this.numConversionRateMinusT2;
            this.numConversionRateMinusT[3] = this.numConversionRateMinusT3;
            this.numConversionRateMinusT[4] = this.numConversionRateMinusT4;
            
            // Gives the three demand group boxes the same Left as gbDemandType.
            this.gbDemandInt1.Left = this.gbDemandType.Left;
            this.gbDemandInt2.Left = this.gbDemandType.Left;
            this.gbDemand30PlsRate.Left = this.gbDemandType.Left;
        }

        /// <summary>
        /// Prepares the form in a fixed order. Custom events and the row page come first, then
        /// font, title and status bar, then the cur* snapshot, then parameters from strInitFilePath
        /// or from defaults, and finally setManPage, ParamsValueChanged and enableControls(true).
        /// </summary>
        private void frmKWParams_Load(object sender, EventArgs e)
        {
            initCustumEvents();     // setLocalize前に呼ばないとnumResponseTime_ValueChangedが呼ばれて初期負荷大
            initManPage();          // setLocalize前に呼ばないとイベントが逆順で登録させれて初期入力が妙な動きをする

            applyFont();
            this.Text = AppConfig.strProductTitle;

            // 初期化時点は顕示設定１を表示
            this.tabSettings.SelectedIndex = 6;
            // Index 6 is selected before 0, so that page becomes the selected page once before the
            // form opens on the first page. This needs at least seven tab pages.
            this.tabSettings.SelectedIndex = 0;

            // ステータスバー
            toolStripStatusNetwork.Text = this.appSettings.Network.NetworkName();
            // The communication status starts at the ready text.
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");

            // 値チェック用
            this.curStationReadOne = this.numStationReadOne.Value;
            // Each cur field keeps its control's value at this point, one field per numeric
            // control. They are captured before any parameter file is loaded, so they hold the
            // designer values rather than the loaded ones.
            this.curStationApplyOne = this.numStationApplyOne.Value;
            this.curStationRangeMin = this.numStationRangeMin.Value;
            this.curStationRangeMax = this.numStationRangeMax.Value;
            this.curResponseTime = this.numResponseTime.Value;
            this.curPrimaryCur5A = this.numPrimaryCur5A.Value;
            this.curVtRatio = this.numVtRatio.Value;
            this.curTempCorrection = this.numTempCorrection.Value;
            this.curAutoOff = this.numAutoOff.Value;
            // These snapshots are parallel to numConversionRateMinusT and numConversionRatePlusT,
            // with one saved value per control at the same index.
            this.curConversionRateMinus = new decimal[this.numConversionRateMinusT.Length];
            for (int i = 0; i < this.numConversionRateMinusT.Length; i++) {
                this.curConversionRateMinus[i] = this.numConversionRateMinusT[i].Value;
            }
            this.curConversionRatePlus = new decimal[this.numConversionRatePlusT.Length];
            for (int i = 0; i < this.numConversionRatePlusT.Length; i++) {
                this.curConversionRatePlus[i] = this.numConversionRatePlusT[i].Value;
            }
            this.curAutoDispStart = this.numAutoDispStart.Value;
            this.curDisplayCycle = this.numDisplayCycle.Value;
            this.curLuminance = this.numLuminance.Value;
            this.curCurDemandInt = this.numCurDemandInt.Value;
            this.curDemandInt1 = this.numDemandInt1.Value;
            this.curDemandInt2 = this.numDemandInt2.Value;
            this.curDem30PlsRate = this.numDem30PlsRate.Value;

            // With a start-up file path, the three load calls run only when monParams.Load returns
            // true; otherwise the controls are not refreshed from the file. Without a path,
            // monParams.Init supplies defaults and the same three calls copy them into the
            // controls.
            if (this.strInitFilePath != null) {
                if (this.monParams.Load(this.strInitFilePath)) {
                    loadMonParam(this.monParams);
                    loadClockParam(this.monParams);
                    loadManualParam(this.monParams);
                }
            } else {
                this.monParams.Init();
                loadMonParam(this.monParams);
                loadClockParam(this.monParams);
                loadManualParam(this.monParams);
            }

            setManPage(); //setLocalize前に呼ばないと加算量・減算量のラベルが変更されない

            // Runs once after all controls are filled, so it sees the final loaded values.
            ParamsValueChanged();
            lbFormAnchor.Text = " ";    //起動直後の最初のバリデータタイミング確定
            // Besides unlocking the form, this applies the station-number limits and multi-unit
            // rules for the current network for the first time.
            enableControls(true);
        }

        private void frmKWParams_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Counterpart of initCustumEvents, which frmKWParams_Load calls first.
            endCustumEvents();
        }

        /// <summary>
        /// Enables or disables the menu, toolbar, operation group, parameter groups and tabs. On
        /// every call it also re-applies the station-number limits, the multi-unit restrictions and
        /// the read/apply station sync. ReadParams and ApplyParams call it with false before a
        /// transfer.
        /// </summary>
        private void enableControls(bool bEnable)
        {
            menuStrip1.Enabled = bEnable;
            toolStrip1.Enabled = bEnable;
            gbOperation.Enabled = bEnable;
            this.gbResponseTime.Enabled = bEnable;
            this.gbPhaseWire.Enabled = bEnable;
            this.gbCtType.Enabled = bEnable;
            this.gbPrimaryCur5A.Enabled = bEnable;
            this.gbVtRatio.Enabled = bEnable;
            this.gbTempCorrection.Enabled = bEnable;
            this.gbAutoOff.Enabled = bEnable;
            this.gbConversionRatePlus.Enabled = bEnable;
            this.gbConversionRateMinus.Enabled = bEnable;
            this.gbAutoDispStart.Enabled = bEnable;
            this.gbDisplayCycle.Enabled = bEnable;
            this.gbLuminance.Enabled = bEnable;
            tabSettings.Enabled = bEnable;
            
            //入力上限
            if (numStationReadOne.Value > appSettings.MaxUnitId)
            {
                // The value is lowered before Maximum is set, because NumericUpDown clamps Value
                // to a reduced Maximum and would otherwise leave it at MaxUnitId + 1. For example,
                // MaxUnitId 31 and value 40 give value 31 and Maximum 32.
                numStationReadOne.Value = appSettings.MaxUnitId;
            }
            // Maximum is set one above MaxUnitId, while the value itself was clamped to MaxUnitId
            // just above.
            numStationReadOne.Maximum = appSettings.MaxUnitId + 1;

            if (numStationApplyOne.Value > appSettings.MaxUnitId)
            {
                numStationApplyOne.Value = appSettings.MaxUnitId;
            }
            numStationApplyOne.Maximum = appSettings.MaxUnitId + 1;

            // A NumericUpDown's Text can be blank while its Value keeps the last number. Writing
            // Value back restores the displayed text for all four station boxes.
            if (numStationReadOne.Text == "")
            {
                numStationReadOne.Text = numStationReadOne.Value.ToString();
            }
            if (numStationApplyOne.Text == "")
            {
                numStationApplyOne.Text = numStationApplyOne.Value.ToString();
            }
            if (numStationRangeMin.Text == "")
            {
                numStationRangeMin.Text = numStationRangeMin.Value.ToString();
            }
            if (numStationRangeMax.Text == "")
            {
                numStationRangeMax.Text = numStationRangeMax.Value.ToString();
            }

            // On single-unit networks, range and all-units apply are disabled regardless of
            // bEnable, and a checked range or all-units option is replaced by read-one. The
            // station-selection and connected-unit menu and toolbar entries are disabled as well.
            if (false == this.appSettings.Network.isMultiUnit())
            {
                //マルチドロップ以外は１台のみ読み出し＝「指定範囲」「一斉設定」は選択不可
                if (rbOperationApplyRange.Checked == true ||
                    rbOperationApplyAll.Checked == true)
                {
                    rbOperationReadOne.Checked = true;
                }

                rbOperationApplyRange.Enabled = false;
                rbOperationApplyAll.Enabled = false;

                selectStationNumberToolStripMenuItem.Enabled = false;
                selectStationNumberToolStripButton.Enabled = false;
                unitListUnderConnectionToolStripMenuItem.Enabled = false;
                UnitConnectToolStripButton.Enabled = false;
            }
            else
            {
                //通信設定のマルチドロップ時のUnitID=255以下を設定してある設定マシンで範囲50まで指定して読み出しすると
                //存在しないUnit情報を取得しに行って時間がかかるようだったので制限
                numStationRangeMin.Maximum = appSettings.MaxUnitId + 1;
                // Range min and max get the same MaxUnitId + 1 limit as the single-station boxes.
                // The single-unit branch leaves these two limits unchanged.
                numStationRangeMax.Maximum = appSettings.MaxUnitId + 1;

                // In multi-unit mode these options follow bEnable like the rest of the form.
                rbOperationApplyRange.Enabled = bEnable;
                rbOperationApplyAll.Enabled = bEnable;

                selectStationNumberToolStripMenuItem.Enabled = bEnable;
                selectStationNumberToolStripButton.Enabled = bEnable;
                unitListUnderConnectionToolStripMenuItem.Enabled = bEnable;
                UnitConnectToolStripButton.Enabled = bEnable;
            }

            //読み出し書き込みで運転番号を同期（どっちから設定しても素早くわかるように）
            if (rbOperationReadOne.Checked == true)
            {
                // The side of the selected operation is the source. When read-one is checked, the
                // read station is copied to the apply station; any other choice copies the apply
                // station to the read station.
                numStationApplyOne.Value = numStationReadOne.Value;
            }
            else
            {
                numStationReadOne.Value = numStationApplyOne.Value;
            }
        }

        /// <summary>
        /// Builds the window title from the product title, an optional " - " plus the file name,
        /// and " *" when monParams.Modified is set. For example, file a.prm while modified gives
        /// "&lt;title&gt; - a.prm *", and no file name while unmodified gives just the title.
        /// </summary>
        private void updateTitle()
        {
            // ファイル名を付与
            if (this.monParams.FileName == "")
            {
                if (this.monParams.Modified)
                {
                    this.Text = AppConfig.strProductTitle + " *";
                }
                else
                {
                    this.Text = AppConfig.strProductTitle;
                }
            }
            else
            {
                if (this.monParams.Modified)
                {
                    this.Text = AppConfig.strProductTitle + " - " + this.monParams.FileName + " *";
                }
                else
                {
                    this.Text = AppConfig.strProductTitle + " - " + this.monParams.FileName;
                }
            }
        }

        //	機能: パラメータを機器から読み込む
        private void ReadParams(bool bClock)
        {
            // Locks the UI first. Within this method, only the catch path below re-enables it.
            enableControls(false);
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_CONNECTING");
            toolStripProgressBarComm.Value = 0;

            try
            {
                //読み出しパラメータ用
                bgParams.modbus = MCComm.createComm(appSettings.Network);
                // bgParams is the form field that the worker receives and ProgressChanged reads.
                // The station number is narrowed to a byte here.
                bgParams.unitId = (byte)(numStationReadOne.Value);

                // bClock selects READ_CLOCK_ONE, otherwise READ_ONE. DoWork dispatches on this
                // mode.
                if (bClock == true)
                {
                    bgParams.mode = BackGroundMode.READ_CLOCK_ONE;
                }
                else
                {
                    bgParams.mode = BackGroundMode.READ_ONE;
                }
                // A fresh container receives the values read on the worker thread.
                bgParams.unitParams = new KWMParamsContainer();
                // RunWorkerAsync throws if the worker is still busy. That error, or any failure
                // while creating the handle, lands in the catch, which shows the exception and
                // restores the ready state.
                this.backgroundWorkerParam.RunWorkerAsync(bgParams);
            }
            catch (System.Exception ex)
            {
                AppResource.ShowMsgBox("Display Parameter failed.", ex.ToString());
                toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
                enableControls(true);
            }
        }

        //	機能: パラメータを機器に書き込む
        private void ApplyParams(bool bClock)
        {
            // Sends the form's values according to the apply option that is checked: one station,
            // a station range, or all units. With bClock, saveClockParam fills the container
            // instead of saveMonParam. The status text and progress bar are reset before the
            // option is examined.
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_CONNECTING");
            toolStripProgressBarComm.Value = 0;

            // 書き込みパラメータ用ハンドルの準備
            try
            {
                // Each branch disables the controls itself just before preparing bgParams, and any
                // exception restores them in the catch.
                if (this.rbOperationApplyOne.Checked == true)
                {
                    enableControls(false);
                    this.bgParams.modbus = MCComm.createComm(appSettings.Network);

                    this.bgParams.unitId = (int)this.numStationApplyOne.Value;

                    // Values are copied from the controls into a new container on the UI thread
                    // before the worker starts, so the worker never reads the controls.
                    this.bgParams.unitParams = new KWMParamsContainer();
                    if (bClock == true)
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_CLOCK_ONE;
                        saveClockParam(this.bgParams.unitParams);
                    }
                    else
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_ONE;
                        saveMonParam(this.bgParams.unitParams);
                    }

                    this.backgroundWorkerParam.RunWorkerAsync(this.bgParams);
                }
                else if (this.rbOperationApplyRange.Checked == true)
                {
                    enableControls(false);

                    // 通信ハンドルの準備
                    if (bClock == true)
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_CLOCK_RANGE;
                    }
                    else
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_RANGE;
                    }
                    this.bgParams.modbus = MCComm.createComm(appSettings.Network);

                    // 範囲を準備（ラジアスボタンを選んだときから変化する可能性があるのでここで入力値取得）
                    if (this.numStationRangeMin.Value <= this.numStationRangeMax.Value)
                    {
                        // The range is read at send time and ordered here. For example, min 10 and
                        // max 3 give unitMin 3 and unitMax 10, and equal values give a one-station
                        // range.
                        this.bgParams.unitMin = (int)(this.numStationRangeMin.Value);
                        this.bgParams.unitMax = (int)(this.numStationRangeMax.Value);
                    }
                    else
                    {
                        this.bgParams.unitMax = (int)(this.numStationRangeMin.Value);
                        this.bgParams.unitMin = (int)(this.numStationRangeMax.Value);
                    }

                    this.backgroundWorkerParam.RunWorkerAsync(this.bgParams);
                }
                else if (this.rbOperationApplyAll.Checked == true)
                {
                    // Same steps as the single-station branch, except that no unit id is set.
                    // DoWork passes unit id 0 for the all-units modes.
                    enableControls(false);
                    this.bgParams.modbus = MCComm.createComm(appSettings.Network);
                    this.bgParams.unitParams = new KWMParamsContainer();
                    if (bClock == true)
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_CLOCK_ALL;
                        saveClockParam(this.bgParams.unitParams);
                    }
                    else
                    {
                        this.bgParams.mode = BackGroundMode.APPLY_ALL;
                        saveMonParam(this.bgParams.unitParams);
                    }
                    this.backgroundWorkerParam.RunWorkerAsync(this.bgParams);
                }
            }
            catch (System.Exception ex)
            {
                AppResource.ShowMsgBox("Apply Parameter failed.", ex.ToString());
                toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
                enableControls(true);
            }
        }

        /// <summary>
        /// 通信中にUIスレッドを回しプログレスバー更新を促す
        /// </summary>
        private Boolean func_ReportProgress(int now, int ttl)
        {
            // Computes an integer percentage of now out of ttl; for example, 3 of 8 gives 300/8 =
            // 37. A zero total reports 0 instead of dividing by zero. Passed to the container
            // methods as their progress callback, it always returns true.
            int progress = 0;
            if (ttl != 0)
            {
                progress = 100 * now / ttl;
            }
            backgroundWorkerParam.ReportProgress(progress);
            return true;
        }

        /// <summary>
        /// Runs on the worker thread. It opens the handle, reports 0%, then calls the container
        /// method that matches bgParams.mode. It leaves a message in bgParams.strResult and the
        /// success flag in e.Result.
        /// </summary>
        private void backgroundWorkerParam_DoWork(object sender, DoWorkEventArgs e)
        {
            // setLocalize runs first on this thread, before any of the AppResource lookups below.
            AppConfig.setLocalize();

            BackGroundParams bgParams = (BackGroundParams)e.Argument;

            // 通信ハンドル取得
            if (!bgParams.modbus.Open())
            {
                // On open failure the handle is cleared from bgParams, the result is false, and no
                // mode is processed.
                bgParams.modbus = null;
                bgParams.strResult = AppResource.GetString("STR_OPEN_FAILED");
                e.Result = false;
                return;
            }

            // A 0% report is sent before dispatch, so the progress bar is shown before the first
            // transfer step.
            backgroundWorkerParam.ReportProgress(0);

            // パラメータ読み込み
            switch (bgParams.mode)
            {
                // Single-station modes pass the unit id narrowed to a byte. Their failure message
                // shows it as three digits, so unit 7 appears as 007.
                case BackGroundMode.APPLY_ONE:
                    {
                        //パラメータ設定
                        if (bgParams.unitParams.SendParams((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;
                    }

                case BackGroundMode.APPLY_RANGE:
                    {
                        bgParams.strResult = AppResource.GetString("STR_COMMUNICATING");
                        e.Result = true;
                        break;
                    }

                // All-units modes pass unit id 0, and on failure report the general
                // transmit-failed text rather than a station number.
                case BackGroundMode.APPLY_ALL:
                    {
                        //パラメータ設定
                        if (bgParams.unitParams.SendParams(0, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.GetString("STR_TRANMIT_FAILED");
                            e.Result = false;
                        }
                        break;
                    }

                case BackGroundMode.READ_CLOCK_ONE:
                    {
                        //時刻パラメータ読み込み
                        if (bgParams.unitParams.RecvClock((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;
                    }
                case BackGroundMode.APPLY_CLOCK_ONE:
                    {
                        //時刻パラメータ設定
                        if (bgParams.unitParams.SendClock((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;
                    }

                case BackGroundMode.APPLY_CLOCK_RANGE:
                    {
                        bgParams.strResult = AppResource.GetString("STR_COMMUNICATING");
                        e.Result = true;
                        break;
                    }
                case BackGroundMode.APPLY_CLOCK_ALL:
                    {
                        //時刻パラメータ設定
                        if (bgParams.unitParams.SendClock(0, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.GetString("STR_TRANMIT_FAILED");
                            e.Result = false;
                        }
                        break;
                    }

                case BackGroundMode.READ_MAN_ONE:
                    {
                        //パラメータ読み込み
                        if (bgParams.unitParams.RecvManParams((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;
                    }
                case BackGroundMode.APPLY_MAN_ONE:
                    {
                        //パラメータ設定
                        if (bgParams.unitParams.SendManParams((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;
                    }

                case BackGroundMode.APPLY_MAN_RANGE:
                    {
                        bgParams.strResult = AppResource.GetString("STR_COMMUNICATING");
                        e.Result = true;
                        break;
                    }
                case BackGroundMode.APPLY_MAN_ALL:
                    {
                        //パラメータ設定
                        if (bgParams.unitParams.SendManParams(0, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.GetString("STR_TRANMIT_FAILED");
                            e.Result = false;
                        }
                        break;
                    }

                // Reads every parameter group for one station through RecvAllParams and reports
                // success or failure in the same way as the other single-station modes.
                case BackGroundMode.READ_ALL_ONE:
                    {
                        //全パラメータ読み込み
                        if (bgParams.unitParams.RecvAllParams((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;  
                    }

                //１つ
                case BackGroundMode.READ_ONE:
                // READ_ONE, and any mode not listed above, performs the parameter read through
                // RecvParams.
                default:
                    {
                        //パラメータ読み込み
                        if (bgParams.unitParams.RecvParams((byte)bgParams.unitId, bgParams.modbus, appStatus, func_ReportProgress))
                        {
                            bgParams.strResult = AppResource.GetString("STR_COMMUNICATION_SUCCESS");
                            e.Result = true;
                        }
                        else
                        {
                            bgParams.strResult = AppResource.FormatString("STR_COMMUNICATION_FAILED", bgParams.unitId.ToString("000"));
                            e.Result = false;
                        }
                        break;  
                    }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call. It reads mode from the form's
        /// bgParams field, which is the same object handed to the worker. In APPLY_RANGE the bar is
        /// left untouched and only the status text is set; otherwise the bar is made visible on
        /// first use.
        /// </summary>
        private void backgroundWorkerParam_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (bgParams.mode != BackGroundMode.APPLY_RANGE)
            {
                if (!this.toolStripProgressBarComm.Visible)
                {
                    this.toolStripProgressBarComm.Visible = true;
                }

                this.toolStripProgressBarComm.Value = e.ProgressPercentage;
            }
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_COMMUNICATING");
        }

        /// <summary>
        /// Shows an error box only when the handle has recorded an error response, and otherwise
        /// does nothing. The unit is shown as three digits and the code as 0x plus two hex digits,
        /// so code 2 appears as 0x02.
        /// </summary>
        private void ReportErrorResp(MCComm modbus)
        {
            if (modbus.RcvErrResp)
            {
                // エラーレスポンスアリ
                string strMsg = AppResource.FormatString("STR_RCV_ERROR_RESP_DETAIL", modbus.ErrorUnit.ToString("000"), modbus.ErrorFunction, "0x" + modbus.ErrorCode.ToString("X2"));

                AppResource.ErrorMsgBox("STR_RCV_ERROR_RESP", strMsg);
            }
        }
    }
}
