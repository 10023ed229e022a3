/*
 * This partial form class holds the controls, working state and handlers of the KW parameter
 * editor. Numeric boxes are checked against their last accepted value, kept in the cur* fields.
 * Each pair of radio-button helpers maps a device enum or number to a choice and back.
 * Value-change handlers recompute monParams.Modified and refresh the title. Read and write buttons
 * fill the one shared bgParams with a mode, a station range, a fresh comm object and a parameter
 * container. They then start backgroundWorkerParam with it. File saving writes a duplicate first,
 * and monParams changes only after the save succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorriDex
{
    public partial class frmKWParams : Form
    {
        // デザイナが作成するコントロール
        private MenuStrip menuStrip1;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem NewToolStripMenuItem;
        private ToolStripMenuItem OpenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem eXitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem communicationSetupToolStripMenuItem;
        private ToolStripMenuItem selectStationNumberToolStripMenuItem;
        private ToolStripMenuItem monitorToolStripMenuItem;
        private ToolStripMenuItem monitorRegsterValueToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem unitListUnderConnectionToolStripMenuItem;
        private ToolStripMenuItem HelpToolStripMenuItem;
        private ToolStripMenuItem AboutToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton NewToolStripButton;
        private ToolStripButton OpenToolStripButton;
        private ToolStripButton SaveToolStripButton;
        private ToolStripButton SaveAstoolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton communicationSetupToolStripButton;
        private ToolStripButton selectStationNumberToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton monitorRegsterValueToolStripButton;
        private ToolStripButton UnitConnectToolStripButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusNetwork;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBarComm;
        private ToolStripStatusLabel toolStripStatusLbComStat;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private GroupBox gbResponseTime;
        private Label lbResponseTimeUnit;
        private NumericUpDown numResponseTime;
        private Label lbResponseTimeValue;
        private GroupBox gbOperation;
        private CheckBox cbVerifyAfterBuroadcast;
        private Button btnApply;
        private Button btnRead;
        private NumericUpDown numStationApplyOne;
        private Label lbStationApplyOne;
        private NumericUpDown numStationReadOne;
        private Label lbStationReadOne;
        private RadioButton rbOperationReadOne;
        private NumericUpDown numStationRangeMax;
        private Label lbStationRangeThru;
        private Label lbStationRange;
        private RadioButton rbOperationApplyOne;
        private RadioButton rbOperationApplyRange;
        private RadioButton rbOperationApplyAll;
        private NumericUpDown numStationRangeMin;
        private GroupBox gbCtType;
        private Label lbCtTypeSel;
        private RadioButton rbCT_5A;
        private RadioButton rbCT_1A;
        private GroupBox gbPrimaryCur5A;
        private Label lbPrimaryCur5AUnit;
        private NumericUpDown numPrimaryCur5A;
        private Label lbPrimaryCur5AValue;
        private GroupBox gbVtRatio;
        private Label lbVtRatioUnit;
        private NumericUpDown numVtRatio;
        private Label lbVtRatioValue;
        private GroupBox gbTempCorrection;
        private Label TempCorrectionUnit;
        private NumericUpDown numTempCorrection;
        private Label lbTempCorrectionValue;
        private GroupBox gbAutoOff;
        private Label lbAutoOffUnit;
        private NumericUpDown numAutoOff;
        private Label lbAutoOffValue;
        private GroupBox gbConversionRatePlus;
        private Label lbgbConversionRatePlusUnit;
        private NumericUpDown numConversionRatePlus;
        private Label lbgbConversionRatePlusValue;
        private GroupBox gbConversionRateMinus;
        private Label lbConversionRateMinusUnit;
        private NumericUpDown numConversionRateMinus;
        private Label lbConversionRateMinusValue;
        private GroupBox gbAutoDispStart;
        private Label lbAutoDispStartUnit;
        private NumericUpDown numAutoDispStart;
        private Label lbAutoDispStartValue;
        private GroupBox gbDisplayCycle;
        private Label lbDisplayCycleUnit;
        private NumericUpDown numDisplayCycle;
        private Label lbDisplayCycleValue;
        private GroupBox gbLuminance;
        private NumericUpDown numLuminance;
        private Label lbLuminanceUnit;
        private Label lbLuminanceValue;
        private BackgroundWorker backgroundWorkerParam;
        private GroupBox gbPhaseWire;
        private RadioButton rb3P4W;
        private RadioButton rb3P3W;
        private Label lbPhaseWireSel;
        private RadioButton rb1P3W;
        private RadioButton rb1P2W;
        private TabControl tabSettings;
        private TabPage tabPagePOW1;
        private TabPage tabPagePOW2;
        private GroupBox gbConversionRateMinusT4;
        private Label label20;
        private NumericUpDown numConversionRateMinusT4;
        private GroupBox gbConversionRateMinusT3;
        private Label label18;
        private NumericUpDown numConversionRateMinusT3;
        private GroupBox gbConversionRateMinusT2;
        private Label label16;
        private NumericUpDown numConversionRateMinusT2;
        private GroupBox gbConversionRateMinusT1;
        private Label label14;
        private NumericUpDown numConversionRateMinusT1;
        private GroupBox gbConversionRatePlusT4;
        private Label label12;
        private NumericUpDown numConversionRatePlusT4;
        private GroupBox gbConversionRatePlusT3;
        private Label label10;
        private NumericUpDown numConversionRatePlusT3;
        private GroupBox gbConversionRatePlusT2;
        private Label label8;
        private NumericUpDown numConversionRatePlusT2;
        private GroupBox gbConversionRatePlusT1;
        private Label label6;
        private NumericUpDown numConversionRatePlusT1;
        private TabPage tabPageDemand;
        private GroupBox gbDemand30PlsRate;
        private Label label36;
        private NumericUpDown numDem30PlsRate;
        private GroupBox gbDemand30PlsFact;
        private RadioButton radioDem30PlsFact_2K;
        private RadioButton radioDem30PlsFact_50K;
        private GroupBox gbDemand30PlsType;
        private RadioButton radioDem30PlsUnit_PULSE;
        private RadioButton radioDem30PlsUnit_kWh;
        private GroupBox gbDemand30Input;
        private RadioButton radioDem30Input_Pulse;
        private RadioButton radioDem30Input_CT;
        private GroupBox gbDemand30Method;
        private RadioButton radioDem30Method_Average;
        private RadioButton radioDem30Method_Addition;
        private GroupBox gbDemandInt2;
        private Label label30;
        private NumericUpDown numDemandInt2;
        private GroupBox gbDemandInt1;
        private Label label28;
        private NumericUpDown numDemandInt1;
        private GroupBox gbCurDemandInt;
        private Label label26;
        private NumericUpDown numCurDemandInt;
        private GroupBox gbDemandType;
        private RadioButton radioDemandType30Min;
        private RadioButton radioDemandTypeFixed;
        private RadioButton radioDemandTypeSlide;
        private RadioButton radioDemandTypePeak;
        private TabPage tabPageCOM;
        private GroupBox gbComStopbit;
        private RadioButton radioComStop_2bit;
        private RadioButton radioComStop_1bit;
        private GroupBox gbComFormat;
        private RadioButton radioComFormat_8E;
        private RadioButton radioComFormat_8N;
        private RadioButton radioComFormat_8O;
        private GroupBox gbComSpeed;
        private RadioButton radioComSpeed_38400;
        private RadioButton radioComSpeed_4800;
        private RadioButton radioComSpeed_19200;
        private RadioButton radioComSpeed_9600;
        private RadioButton radioComSpeed_2400;
        private RadioButton radioComSpeed_1200;
        private TabPage tabPageOPT;
        private TabPage tabPageCAL;
        private Button btnClockWrite;
        private Button btnClockRead;
        private GroupBox gbCalendar;
        private Label label45;
        private Label label44;
        private DateTimePicker timePicker;
        private DateTimePicker datePicker;
        private TabPage tabPageMan;
        private Panel panelDesignateTitle;
        private Label lbDecHex;
        private Label label24;
        private Label label22;
        private Label label4;
        private Label label2;
        private Label lbProtocol;
        private Label label5;
        private Label label1;
        private Label lbDTrange;
        private Label label3;
        private Button btnAllDisplay;
        private Panel panelDesignate;
        private Label lbBottomAnchor;
        private CheckBox chkDTNo2;
        private Button btnDTHelp1;
        private ComboBox comboDTWelknown1;
        private NumericUpDown numDTvalue1;
        private NumericUpDown numDTaddr1;
        private ComboBox cbDTtype1;
        private CheckBox chkDTNo1;
        private Button btnItem1Read;
        private Button btnItem1Write;
        private Label lbFormAnchor;

        // 動的に作成するコントロール配列
        private CheckBox[] chkDTNo;
        /// <summary>
        /// These parallel arrays share one index per manual row. Handlers find that row with
        /// Array.IndexOf(array, sender), so one handler serves every row.
        /// </summary>
        private ComboBox[] comboDTWelknown;
        private HexUpDown[] numDTaddr;
        private ComboBox[] cbDTtype;
        private HexUpDown[] numDTvalue;
        private Button[] btnDTHelp;
        /// <summary>
        /// Index i holds the controls for conversion ratios T1–T4. The same index selects the entry
        /// in curConversionRatePlus or curConversionRateMinus.
        /// </summary>
        private NumericUpDown[] numConversionRatePlusT;
        private NumericUpDown[] numConversionRateMinusT;

        /// <summary>
        /// The same settings object is passed to the setup, station, unit-list and monitor dialogs.
        /// It is read again each time a comm object is created, so changes made in those dialogs
        /// take effect on the next operation.
        /// </summary>
        private CAppSettings appSettings;
        private AppStatus appStatus;
        /// <summary>
        /// This is the parameter set being edited. Its Modified flag drives the title and the save
        /// prompt, and its filePath decides between Save and Save As.
        /// </summary>
        private KWMParamsContainer monParams;
        /// <summary>
        /// A single instance serves every background operation. Each read or write overwrites its
        /// mode, unit fields, comm object and unitParams before RunWorkerAsync is called.
        /// </summary>
        private BackGroundParams bgParams;
        private string strInitFilePath;
        /// <summary>
        /// While this is true, the manual-page checkbox and type handlers skip ParamsValueChanged.
        /// </summary>
        private bool bManual_IgnoreChangeEvent;

        // 値チェック用（直前の正しい値）
        private decimal curStationReadOne;
        /// <summary>
        /// These hold the last value each numeric box accepted. checkNumValue restores it when a
        /// new value fails the range check.
        /// </summary>
        private decimal curStationApplyOne;
        private decimal curStationRangeMin;
        private decimal curStationRangeMax;
        private decimal curResponseTime;
        private decimal curPrimaryCur5A;
        private decimal curVtRatio;
        private decimal curTempCorrection;
        private decimal curAutoOff;
        private decimal[] curConversionRateMinus;
        private decimal[] curConversionRatePlus;
        private decimal curAutoDispStart;
        private decimal curDisplayCycle;
        private decimal curLuminance;
        private decimal curCurDemandInt;
        private decimal curDemandInt1;
        private decimal curDemandInt2;
        private decimal curDem30PlsRate;
        /// <summary>
        /// One slot per manual row, sized by KWMParams.NumOfManItems like the manual control
        /// arrays.
        /// </summary>
        private decimal[] curnumDTaddr = new decimal[KWMParams.NumOfManItems];
        private decimal[] curnumDTvalue = new decimal[KWMParams.NumOfManItems];

        public frmKWParams(CAppSettings appSettings, AppStatus appStatus, string strInitFilePath)
        {
            // The designer controls are created before CustumInitComponent runs. Settings and
            // containers are assigned afterwards.
            InitializeComponent();
            CustumInitComponent();

            this.appSettings = appSettings;
            this.appStatus = appStatus;
            this.strInitFilePath = strInitFilePath;
            // The form starts from an empty container. It shares the WellKnownRegs table with the
            // manual-page combo boxes.
            this.monParams = new KWMParamsContainer();
            this.monParams.WellKnown = WellKnownRegs;
            this.bgParams = new BackGroundParams();
            this.bManual_IgnoreChangeEvent = false;
        }

        //---------------------------------------------------------------------
        // 初期化
        //---------------------------------------------------------------------
        private void initCustumEvents()
        {
            // 運転方法の初期状態をボタンに反映
            rbOperationReadOne_CheckedChanged(this, EventArgs.Empty);
        }

        private void endCustumEvents()
        {
        }

        // 既知レジスタ名の一覧をマニュアルページに設定
        private void initManPage()
        {
            // The names are collected in WellKnownRegs.Elements order and added to every row's
            // combo box. As a result, a combo SelectedIndex r is also an index into Elements,
            // which ApplyWelknown relies on.
            object[] names = new object[WellKnownRegs.Elements.Length];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = WellKnownRegs.Elements[i].Name.ToString();
            }
            for (int i = 0; i < KWMParams.NumOfManItems; i++)
            {
                // AddRange appends, so each call of this method adds the full list again.
                comboDTWelknown[i].Items.AddRange(names);
            }
        }

        // 通信設定に合わせてマニュアルページの表示を設定
        private void setManPage()
        {
            // The labels follow the current network settings. They are refreshed after the
            // communication setup dialog is accepted.
            lbProtocol.Text = appSettings.Network.isMewtocol ? "MEWTOCOL" : "Modbus";
            lbDecHex.Text = appSettings.Network.isRegAddrDecmal ? "DEC" : "HEX";
        }

        private void applyFont()
        {
            this.Font = AppConfig.AppFont;
        }

        //---------------------------------------------------------------------
        // 変更の検知
        //---------------------------------------------------------------------
        private void ParamsValueChanged()
        {
            // Modified is reassigned from isChangedMonParam on every change, so it can become
            // false as well as true. The title is refreshed after that.
            monParams.Modified = isChangedMonParam();
            updateTitle();
        }

        private bool isChangedManualParam()
        {
            // The manual page is written into a copy, so monParams itself stays unchanged while
            // the manual part of the copy is compared with it.
            KWMParamsContainer tmpParams = monParams.Duplicate();
            saveManualParam(tmpParams);
            return !tmpParams.isEqualManual(monParams);
        }

        // 変更があれば保存を確認する（false: 中止）
        private bool saveConfirm()
        {
            // When nothing has changed, or the answer is No, the caller may go on. Yes returns the
            // result of saveParamFile, so a failed or abandoned save also stops the caller, just
            // as Cancel does.
            if (monParams.Modified)
            {
                switch (AppResource.ShowMsgBox(AppResource.GetString("STR_CONFIRM_SAVE"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        return saveParamFile();
                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        // 範囲外（最小値・最大値）の値は直前の値に戻す
        private decimal checkNumValue(NumericUpDown num, decimal curValue)
        {
            // A value equal to or beyond either limit is replaced with curValue, and the value
            // kept in the box is returned. For example, with limits 1 and 99, typing 99 restores
            // the previous value. Assigning the old value raises ValueChanged again for that
            // control.
            if (num.Value <= num.Minimum || num.Value >= num.Maximum)
            {
                num.Value = curValue;
            }
            return num.Value;
        }

        private bool isNumBlank(NumericUpDown num)
        {
            // A NumericUpDown can show empty text while its Value still holds the last number.
            // numItemValue_Leave uses this check to redraw it.
            return num.Text == "";
        }

        //---------------------------------------------------------------------
        // 時刻
        //---------------------------------------------------------------------
        private void loadClockParam(KWMParamsContainer argParams)
        {
            // The date picker receives only the date part, while the time picker receives the full
            // DateTime.
            datePicker.Value = argParams.KW9M.dtClock.Date;
            timePicker.Value = argParams.KW9M.dtClock;
        }

        private void saveClockParam(KWMParamsContainer argParams)
        {
            // The date and time are stored as two separate values, one from each picker.
            argParams.KW9M.dtDate = datePicker.Value;
            argParams.KW9M.dtTime = timePicker.Value;
        }

        //---------------------------------------------------------------------
        // ラジオボタンの選択
        //---------------------------------------------------------------------
        private KW9MParams.DemandType getSelectedDemandType()
        {
            // The buttons are tested in order. When none of the first three is checked, PEAK is
            // the result.
            if (radioDemandTypeSlide.Checked) return KW9MParams.DemandType.SLIDE;
            if (radioDemandTypeFixed.Checked) return KW9MParams.DemandType.FIXED;
            if (radioDemandType30Min.Checked) return KW9MParams.DemandType.TM30MIN;
            return KW9MParams.DemandType.PEAK;
        }

        /// <summary>
        /// The setter returns "" on success. For an unknown value it returns a line starting with
        /// CRLF that names the group, the allowed codes and the received number. This lets callers
        /// join the results of several setters into one message, and the radio buttons are left as
        /// they were.
        /// </summary>
        private string setSelectedDemandType(KW9MParams.DemandType value)
        {
            switch (value)
            {
                case KW9MParams.DemandType.PEAK: radioDemandTypePeak.Checked = true; break;
                case KW9MParams.DemandType.SLIDE: radioDemandTypeSlide.Checked = true; break;
                case KW9MParams.DemandType.FIXED: radioDemandTypeFixed.Checked = true; break;
                case KW9MParams.DemandType.TM30MIN: radioDemandType30Min.Checked = true; break;
                default:
                    // The received enum is printed as its integer. For example, a stored 5 appears
                    // as "5" after the allowed list "0, 1, 2, 3".
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbDemandType.Text, "0, 1, 2, 3", ((int)value).ToString("0"));
            }
            return "";
        }

        private KW9MParams.Dem30Method getSelectedDem30Method()
        {
            if (radioDem30Method_Average.Checked) return KW9MParams.Dem30Method.AVERAGE;
            // ADDITION is the result whenever the average button is not checked.
            return KW9MParams.Dem30Method.ADDITION;
        }

        private string setSelectedDem30Method(KW9MParams.Dem30Method value)
        {
            switch (value)
            {
                case KW9MParams.Dem30Method.ADDITION: radioDem30Method_Addition.Checked = true; break;
                case KW9MParams.Dem30Method.AVERAGE: radioDem30Method_Average.Checked = true; break;
                default:
                    // Only 0 and 1 are valid codes for the 30-minute method.
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbDemand30Method.Text, "0, 1", ((int)value).ToString("0"));
            }
            return "";
        }

        private KW9MParams.Dem30Input getSelectedDem30Input()
        {
            if (radioDem30Input_Pulse.Checked) return KW9MParams.Dem30Input.PULSE;
            // CT is the result unless the pulse input button is checked.
            return KW9MParams.Dem30Input.CT;
        }

        private string setSelectedDem30Input(KW9MParams.Dem30Input value)
        {
            switch (value)
            {
                case KW9MParams.Dem30Input.CT: radioDem30Input_CT.Checked = true; break;
                case KW9MParams.Dem30Input.PULSE: radioDem30Input_Pulse.Checked = true; break;
                default:
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbDemand30Input.Text, "0, 1", ((int)value).ToString("0"));
            }
            return "";
        }

        private KW9MParams.Dem30PlsUnit getSelectedDem30PlsUnit()
        {
            if (radioDem30PlsUnit_PULSE.Checked) return KW9MParams.Dem30PlsUnit.PULSE;
            // kWh is the fallback unit when PULSE is not checked.
            return KW9MParams.Dem30PlsUnit.kWh;
        }

        private string setSelectedDem30PlsUnit(KW9MParams.Dem30PlsUnit value)
        {
            switch (value)
            {
                case KW9MParams.Dem30PlsUnit.kWh: radioDem30PlsUnit_kWh.Checked = true; break;
                case KW9MParams.Dem30PlsUnit.PULSE: radioDem30PlsUnit_PULSE.Checked = true; break;
                default:
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbDemand30PlsType.Text, "0, 1", ((int)value).ToString("0"));
            }
            return "";
        }

        private KW9MParams.Dem30PlsFact getSelectedDem30PlsFact()
        {
            if (radioDem30PlsFact_2K.Checked) return KW9MParams.Dem30PlsFact.FACT_2000;
            // FACT_50000 is the result whenever the 2K factor button is not checked.
            return KW9MParams.Dem30PlsFact.FACT_50000;
        }

        private string setSelectedDem30PlsFact(KW9MParams.Dem30PlsFact value)
        {
            switch (value)
            {
                case KW9MParams.Dem30PlsFact.FACT_50000: radioDem30PlsFact_50K.Checked = true; break;
                case KW9MParams.Dem30PlsFact.FACT_2000: radioDem30PlsFact_2K.Checked = true; break;
                default:
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbDemand30PlsFact.Text, "0, 1", ((int)value).ToString("0"));
            }
            return "";
        }

        private int getSelectedComSpeed()
        {
            if (radioComSpeed_2400.Checked) return 2400;
            if (radioComSpeed_4800.Checked) return 4800;
            if (radioComSpeed_9600.Checked) return 9600;
            if (radioComSpeed_19200.Checked) return 19200;
            if (radioComSpeed_38400.Checked) return 38400;
            // 1200 is the result when none of the other five speed buttons is checked.
            return 1200;
        }

        /// <summary>
        /// The argument is the baud rate itself, not a rate id. For example, 9600 selects the 9600
        /// button, while 115200 returns the error line.
        /// </summary>
        private string setSelectedComSpeed(int value)
        {
            switch (value)
            {
                case 1200: radioComSpeed_1200.Checked = true; break;
                case 2400: radioComSpeed_2400.Checked = true; break;
                case 4800: radioComSpeed_4800.Checked = true; break;
                case 9600: radioComSpeed_9600.Checked = true; break;
                case 19200: radioComSpeed_19200.Checked = true; break;
                case 38400: radioComSpeed_38400.Checked = true; break;
                default:
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbComSpeed.Text, "1200, 2400, 4800, 9600, 19200, 38400", value.ToString("0"));
            }
            return "";
        }

        private ComSettings.ComParity getSelectedComFormat()
        {
            if (radioComFormat_8N.Checked) return ComSettings.ComParity.None;
            if (radioComFormat_8E.Checked) return ComSettings.ComParity.Even;
            // Odd parity is the fallback when neither None nor Even is checked.
            return ComSettings.ComParity.Odd;
        }

        private string setSelectedComFormat(ComSettings.ComParity value)
        {
            switch (value)
            {
                case ComSettings.ComParity.Odd: radioComFormat_8O.Checked = true; break;
                case ComSettings.ComParity.None: radioComFormat_8N.Checked = true; break;
                case ComSettings.ComParity.Even: radioComFormat_8E.Checked = true; break;
                default:
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbComFormat.Text, "0, 1, 2", ((int)value).ToString("0"));
            }
            return "";
        }

        private int getSelectedComStopbit()
        {
            // A stop bit count of 1 is the result unless the 2-bit button is checked.
            if (radioComStop_2bit.Checked) return 2;
            return 1;
        }

        private string setSelectedComStopbit(int value)
        {
            switch (value)
            {
                case 1: radioComStop_1bit.Checked = true; break;
                case 2: radioComStop_2bit.Checked = true; break;
                default:
                    // Only counts 1 and 2 are accepted. Any other number is reported as it was
                    // received.
                    return "\r\n" + AppResource.FormatString("STR_RCV_INCORRECT_SELECT", gbComStopbit.Text, "1, 2", value.ToString("0"));
            }
            return "";
        }

        // デマンド形式と30分デマンド入力に合わせて項目を表示
        private void setDemandItemVisible()
        {
            // With the 30-minute type and CT input, the three interval boxes are hidden, method
            // and input are shown, and the three pulse boxes stay hidden. Choosing pulse input
            // shows the pulse boxes as well. Any other demand type shows the interval boxes and
            // hides all 30-minute boxes.
            bool b30Min = radioDemandType30Min.Checked;
            bool bPulse = b30Min && radioDem30Input_Pulse.Checked;

            gbCurDemandInt.Visible = !b30Min;
            gbDemandInt1.Visible = !b30Min;
            gbDemandInt2.Visible = !b30Min;
            gbDemand30Method.Visible = b30Min;
            gbDemand30Input.Visible = b30Min;
            gbDemand30PlsType.Visible = bPulse;
            gbDemand30PlsRate.Visible = bPulse;
            gbDemand30PlsFact.Visible = bPulse;
        }

        //---------------------------------------------------------------------
        // マニュアルページ
        //---------------------------------------------------------------------
        private void setManItemBackColor(int item, Color color)
        {
            // Only the name, address, type and value controls of the row are colored; the checkbox
            // and help button keep their colors.
            comboDTWelknown[item].BackColor = color;
            numDTaddr[item].BackColor = color;
            cbDTtype[item].BackColor = color;
            numDTvalue[item].BackColor = color;
        }

        // 既知レジスタ名を選ぶとアドレスとタイプを設定
        private void ApplyWelknown(object sender, EventArgs e)
        {
            // The row comes from the sender's position in comboDTWelknown. The list index maps
            // straight to WellKnownRegs.Elements because initManPage added the names in that
            // order.
            int n = Array.IndexOf(comboDTWelknown, sender);
            int r = ((ComboBox)sender).SelectedIndex;

            // SelectedIndex is -1 when no list entry is selected. The address and type are then
            // left alone.
            if (r >= 0)
            {
                numDTaddr[n].Value = WellKnownRegs.Elements[r].DT_Addr;
                // The type combo's item order matches the DT_Type numbering, so the enum value is
                // used as the index.
                cbDTtype[n].SelectedIndex = (int)WellKnownRegs.Elements[r].DT_Type;
            }
        }

        // 既知レジスタ名の時だけヘルプボタンを有効にする
        private void OnUpdateRegHelp(int n)
        {
            // The button is enabled when the typed name is found in the table, that is, when the
            // search result is not negative.
            btnDTHelp[n].Enabled = WellKnownRegs.srhRegByName(comboDTWelknown[n].Text) >= 0;
        }

        private void OnDsignateRegHelp(object sender, EventArgs e)
        {
            int n = Array.IndexOf(btnDTHelp, sender);
            // The name search is repeated here. OnUpdateRegHelp enables the button only when that
            // search succeeds.
            KWDTReg reg = WellKnownRegs.Elements[WellKnownRegs.srhRegByName(comboDTWelknown[n].Text)];

            AppResource.ShowMsgBox(reg.Name.ToString() + "\r\n" + AppResource.FormatString("STR_REG_HELP", reg.DT_Addr.ToString(), reg.DT_Type.ToString(), reg.Unit.ToString(), reg.Range.ToString()));
        }

        private void ReadAllRegister()
        {
            // This reads every manual register in one pass, using the single-unit read mode.
            ReadManual(BackGroundMode.READ_ALL_ONE);
        }

        //	機能: マニュアルパラメータを機器から読み込む
        private void ReadManual(BackGroundMode mode)
        {
            // The controls are locked and the progress reset before any work starts. If setup
            // throws, the catch unlocks them again because the worker never ran.
            enableControls(false);
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_CONNECTING");
            toolStripProgressBarComm.Value = 0;

            try
            {
                // A new comm object is built from the network settings at the time of each
                // operation.
                bgParams.modbus = MCComm.createComm(appSettings.Network);
                // The station always comes from the read-one box, whatever operation button is
                // selected.
                bgParams.unitId = (byte)(numStationReadOne.Value);
                bgParams.mode = mode;
                bgParams.unitParams = new KWMParamsContainer();
                bgParams.unitParams.WellKnown = WellKnownRegs;
                // The manual rows are copied into the new container on the UI thread. The worker
                // receives values already taken from the controls.
                saveManualParam(bgParams.unitParams);
                this.backgroundWorkerParam.RunWorkerAsync(bgParams);
            }
            catch (System.Exception ex)
            {
                AppResource.ShowMsgBox("Display Parameter failed.", ex.ToString());
                toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
                enableControls(true);
            }
        }

        private void btnItem1Read_Click(object sender, EventArgs e)
        {
            ReadManual(BackGroundMode.READ_MAN_ONE);
        }

        // チェックした項目を１台、範囲、全台に書き込む
        private void btnItem1Write_Click(object sender, EventArgs e)
        {
            toolStripStatusLbComStat.Text = AppResource.GetString("STR_CONNECTING");
            toolStripProgressBarComm.Value = 0;

            try
            {
                // Apply-one uses the single station box. Apply-range orders the two boxes, so
                // entries of 10 and 3 give unitMin 3 and unitMax 10. Any other choice writes to
                // all units.
                if (rbOperationApplyOne.Checked == true)
                {
                    bgParams.mode = BackGroundMode.APPLY_MAN_ONE;
                    bgParams.unitId = (int)(numStationApplyOne.Value);
                }
                else if (rbOperationApplyRange.Checked == true)
                {
                    bgParams.mode = BackGroundMode.APPLY_MAN_RANGE;
                    bgParams.unitMin = (int)Math.Min(numStationRangeMin.Value, numStationRangeMax.Value);
                    bgParams.unitMax = (int)Math.Max(numStationRangeMin.Value, numStationRangeMax.Value);
                }
                else
                {
                    bgParams.mode = BackGroundMode.APPLY_MAN_ALL;
                }
                // The controls are locked only after the mode is chosen. An exception from
                // createComm, saveManualParam or RunWorkerAsync reaches the catch, which unlocks
                // them.
                enableControls(false);
                bgParams.modbus = MCComm.createComm(appSettings.Network);
                bgParams.unitParams = new KWMParamsContainer();
                saveManualParam(bgParams.unitParams);
                this.backgroundWorkerParam.RunWorkerAsync(bgParams);
            }
            catch (System.Exception ex)
            {
                AppResource.ShowMsgBox("Apply Parameter failed.", ex.ToString());
                toolStripStatusLbComStat.Text = AppResource.GetString("STR_READY");
                enableControls(true);
            }
        }

        private void chkDTNo_CheckedChanged(object sender, EventArgs e)
        {
            // Check changes count as edits unless the suppression flag is set.
            if (bManual_IgnoreChangeEvent != true)
            {
                ParamsValueChanged();
            }
        }

        // HEX4/HEX8 は16進で表示
        private void cbDTtype_SelectedValueChanged(object sender, EventArgs e)
        {
            int n = Array.IndexOf(cbDTtype, sender);

            // Type indexes 4 and above switch the value box to hexadecimal. An index below 4,
            // including -1 when nothing is selected, shows decimal.
            numDTvalue[n].Hexadecimal = (cbDTtype[n].SelectedIndex >= 4);
            if (bManual_IgnoreChangeEvent != true)
            {
                ParamsValueChanged();
            }
        }

        //---------------------------------------------------------------------
        // ファイル
        //---------------------------------------------------------------------
        private bool saveParamFile()
        {
            bool ret;

            // Without a file path, Save As takes over and its result is returned.
            if (monParams.filePath == "")
            {
                return saveAsParamFile();
            }

            // The page contents are written into a duplicate and saved from there. monParams is
            // updated only when Save succeeds, so a failed save leaves the loaded state unchanged.
            KWMParamsContainer tmpParams = monParams.Duplicate();
            saveMonParam(tmpParams);
            saveManualParam(tmpParams);

            ret = tmpParams.Save(monParams.filePath);
            if (ret)
            {
                saveMonParam(monParams);
                saveManualParam(monParams);
            }
            // The modified flag and title are recomputed whether or not the save worked.
            ParamsValueChanged();

            return ret;
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveParamFile();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            saveParamFile();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveAsParamFile();
        }

        private void SaveAstoolStripButton_Click(object sender, EventArgs e)
        {
            saveAsParamFile();
        }

        private void eXitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //---------------------------------------------------------------------
        // ダイアログ
        //---------------------------------------------------------------------
        private void communicationSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmCommSetup dlg = new frmCommSetup(appSettings))
            {
                // These updates run only when the dialog returns OK. The manual labels and control
                // states then follow the new network settings.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // ステータスバーと局番の上限を更新
                    toolStripStatusNetwork.Text = appSettings.Network.NetworkName();
                    setManPage();
                    enableControls(true);
                }
            }
        }

        private void communicationSetupToolStripButton_Click(object sender, EventArgs e)
        {
            // Each toolbar button repeats its menu item by calling the menu handler.
            communicationSetupToolStripMenuItem_Click(sender, e);
        }

        private void selectStationNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmStationSetup dlg = new frmStationSetup(appSettings))
            {
                dlg.ShowDialog(this);
            }
        }

        private void selectStationNumberToolStripButton_Click(object sender, EventArgs e)
        {
            selectStationNumberToolStripMenuItem_Click(sender, e);
        }

        private void unitListUnderConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmUnitList dlg = new frmUnitList(appSettings, appStatus))
            {
                dlg.ShowDialog(this);
            }
        }

        private void UnitConnectToolStripButton_Click(object sender, EventArgs e)
        {
            unitListUnderConnectionToolStripMenuItem_Click(sender, e);
        }

        private void monitorRegsterValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmMonitor dlg = new frmMonitor(appSettings))
            {
                dlg.ShowDialog(this);
            }
        }

        private void monitorRegsterValueToolStripButton_Click(object sender, EventArgs e)
        {
            monitorRegsterValueToolStripMenuItem_Click(sender, e);
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmAbout dlg = new frmAbout())
            {
                dlg.ShowDialog(this);
            }
        }

        //---------------------------------------------------------------------
        // 運転操作
        //---------------------------------------------------------------------
        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadParams(false);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyParams(false);
        }

        // 書き込みは「１台読み出し」以外の時に行う
        private void rbOperationReadOne_CheckedChanged(object sender, EventArgs e)
        {
            // The parameter apply, clock write and manual write buttons are all disabled in
            // read-one mode. initCustumEvents calls this handler to set their first state.
            btnApply.Enabled = !rbOperationReadOne.Checked;
            btnClockWrite.Enabled = btnApply.Enabled;
            btnItem1Write.Enabled = btnApply.Enabled;
        }

        // 一斉設定後の検証は完了時に参照する
        private void cbVerifyAfterBuroadcast_CheckedChanged(object sender, EventArgs e)
        {
        }

        // 時刻、マニュアルのタブは専用のボタンを使う
        private void tabSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the clock and manual tabs, the general read and apply buttons are hidden in favor
            // of those tabs' own buttons.
            btnRead.Visible = (tabSettings.SelectedTab != tabPageCAL && tabSettings.SelectedTab != tabPageMan);
            btnApply.Visible = btnRead.Visible;
        }

        private void numStationReadOne_ValueChanged(object sender, EventArgs e)
        {
            // The station boxes are range-checked but do not call ParamsValueChanged, because a
            // station number is not part of the saved parameters.
            curStationReadOne = checkNumValue((NumericUpDown)sender, curStationReadOne);
        }

        private void numStationApplyOne_ValueChanged(object sender, EventArgs e)
        {
            curStationApplyOne = checkNumValue((NumericUpDown)sender, curStationApplyOne);
        }

        private void numStationRangeMin_ValueChanged(object sender, EventArgs e)
        {
            curStationRangeMin = checkNumValue((NumericUpDown)sender, curStationRangeMin);
        }

        private void numStationRangeMax_ValueChanged(object sender, EventArgs e)
        {
            curStationRangeMax = checkNumValue((NumericUpDown)sender, curStationRangeMax);
        }

        private void numStationReadOne_Leave(object sender, EventArgs e)
        {
            // All four station boxes share numItemValue_Leave.
            numItemValue_Leave(sender, e);
        }

        private void numStationApplyOne_Leave(object sender, EventArgs e)
        {
            numItemValue_Leave(sender, e);
        }

        private void numStationRangeMin_Leave(object sender, EventArgs e)
        {
            numItemValue_Leave(sender, e);
        }

        private void numStationRangeMax_Leave(object sender, EventArgs e)
        {
            numItemValue_Leave(sender, e);
        }

        // LEAVEEvent時にコントロールが空の場合は値を表示し直す
        private void numItemValue_Leave(object sender, EventArgs e)
        {
            NumericUpDown num = (NumericUpDown)sender;
            if (isNumBlank(num))
            {
                // When the user clears the box and leaves it, the text is rewritten from Value, so
                // the shown number matches the value used later.
                num.Text = num.Value.ToString();
            }
        }

        //---------------------------------------------------------------------
        // 設定値の変更
        //---------------------------------------------------------------------
        private void rb1P2W_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the button being unchecked and the one being checked.
            // ParamsValueChanged therefore runs twice for one switch, and each run recomputes the
            // same flag.
            ParamsValueChanged();
        }

        private void rb1P3W_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void rb3P3W_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void rb3P4W_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void rbCT_1A_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void rbCT_5A_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void numResponseTime_ValueChanged(object sender, EventArgs e)
        {
            // Each parameter box is range-checked first, then the modified flag and title are
            // recomputed.
            curResponseTime = checkNumValue((NumericUpDown)sender, curResponseTime);
            ParamsValueChanged();
        }

        private void numPrimaryCur5A_ValueChanged(object sender, EventArgs e)
        {
            curPrimaryCur5A = checkNumValue((NumericUpDown)sender, curPrimaryCur5A);
            ParamsValueChanged();
        }

        private void numVtRatio_ValueChanged(object sender, EventArgs e)
        {
            curVtRatio = checkNumValue((NumericUpDown)sender, curVtRatio);
            ParamsValueChanged();
        }

        private void numTempCorrection_ValueChanged(object sender, EventArgs e)
        {
            curTempCorrection = checkNumValue((NumericUpDown)sender, curTempCorrection);
            ParamsValueChanged();
        }

        private void numAutoOff_ValueChanged(object sender, EventArgs e)
        {
            curAutoOff = checkNumValue((NumericUpDown)sender, curAutoOff);
            ParamsValueChanged();
        }

        private void numConversionRateMinus_ValueChanged(object sender, EventArgs e)
        {
            // The sender's position among the T1–T4 minus boxes selects the matching last-good
            // slot.
            int i = Array.IndexOf(numConversionRateMinusT, sender);
            curConversionRateMinus[i] = checkNumValue((NumericUpDown)sender, curConversionRateMinus[i]);
            ParamsValueChanged();
        }

        private void numConversionRatePlus_ValueChanged(object sender, EventArgs e)
        {
            // The same lookup is used for the plus ratios, with the index taken from
            // numConversionRatePlusT.
            int i = Array.IndexOf(numConversionRatePlusT, sender);
            curConversionRatePlus[i] = checkNumValue((NumericUpDown)sender, curConversionRatePlus[i]);
            ParamsValueChanged();
        }

        private void numAutoDispStart_ValueChanged(object sender, EventArgs e)
        {
            curAutoDispStart = checkNumValue((NumericUpDown)sender, curAutoDispStart);
            ParamsValueChanged();
        }

        private void numDisplayCycle_ValueChanged(object sender, EventArgs e)
        {
            curDisplayCycle = checkNumValue((NumericUpDown)sender, curDisplayCycle);
            ParamsValueChanged();
        }

        private void numLuminance_ValueChanged(object sender, EventArgs e)
        {
            // Luminance follows the same pattern: a range check against curLuminance, then change
            // tracking.
            curLuminance = checkNumValue((NumericUpDown)sender, curLuminance);
            ParamsValueChanged();
        }
    }
}
