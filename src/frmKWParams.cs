using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Text;
namespace NorriDex
{
    public partial class frmKWParams : System.Windows.Forms.Form
    {
        //Windows フォーム デザイナを使用して変更できます。  
        //コード エディタを使って変更しないでください。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKWParams));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.eXitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectStationNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorRegsterValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.unitListUnderConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.NewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveAstoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.communicationSetupToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.selectStationNumberToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.monitorRegsterValueToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UnitConnectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusNetwork = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarComm = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLbComStat = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.gbResponseTime = new System.Windows.Forms.GroupBox();
            this.lbResponseTimeUnit = new System.Windows.Forms.Label();
            this.numResponseTime = new System.Windows.Forms.NumericUpDown();
            this.lbResponseTimeValue = new System.Windows.Forms.Label();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.cbVerifyAfterBuroadcast = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.numStationApplyOne = new System.Windows.Forms.NumericUpDown();
            this.lbStationApplyOne = new System.Windows.Forms.Label();
            this.numStationReadOne = new System.Windows.Forms.NumericUpDown();
            this.lbStationReadOne = new System.Windows.Forms.Label();
            this.rbOperationReadOne = new System.Windows.Forms.RadioButton();
            this.numStationRangeMax = new System.Windows.Forms.NumericUpDown();
            this.lbStationRangeThru = new System.Windows.Forms.Label();
            this.lbStationRange = new System.Windows.Forms.Label();
            this.rbOperationApplyOne = new System.Windows.Forms.RadioButton();
            this.rbOperationApplyRange = new System.Windows.Forms.RadioButton();
            this.rbOperationApplyAll = new System.Windows.Forms.RadioButton();
            this.numStationRangeMin = new System.Windows.Forms.NumericUpDown();
            this.gbCtType = new System.Windows.Forms.GroupBox();
            this.lbCtTypeSel = new System.Windows.Forms.Label();
            this.rbCT_5A = new System.Windows.Forms.RadioButton();
            this.rbCT_1A = new System.Windows.Forms.RadioButton();
            this.gbPrimaryCur5A = new System.Windows.Forms.GroupBox();
            this.lbPrimaryCur5AUnit = new System.Windows.Forms.Label();
            this.numPrimaryCur5A = new System.Windows.Forms.NumericUpDown();
            this.lbPrimaryCur5AValue = new System.Windows.Forms.Label();
            this.gbVtRatio = new System.Windows.Forms.GroupBox();
            this.lbVtRatioUnit = new System.Windows.Forms.Label();
            this.numVtRatio = new System.Windows.Forms.NumericUpDown();
            this.lbVtRatioValue = new System.Windows.Forms.Label();
            this.gbTempCorrection = new System.Windows.Forms.GroupBox();
            this.TempCorrectionUnit = new System.Windows.Forms.Label();
            this.numTempCorrection = new System.Windows.Forms.NumericUpDown();
            this.lbTempCorrectionValue = new System.Windows.Forms.Label();
            this.gbAutoOff = new System.Windows.Forms.GroupBox();
            this.lbAutoOffUnit = new System.Windows.Forms.Label();
            this.numAutoOff = new System.Windows.Forms.NumericUpDown();
            this.lbAutoOffValue = new System.Windows.Forms.Label();
            this.gbConversionRatePlus = new System.Windows.Forms.GroupBox();
            this.lbgbConversionRatePlusUnit = new System.Windows.Forms.Label();
            this.numConversionRatePlus = new System.Windows.Forms.NumericUpDown();
            this.lbgbConversionRatePlusValue = new System.Windows.Forms.Label();
            this.gbConversionRateMinus = new System.Windows.Forms.GroupBox();
            this.lbConversionRateMinusUnit = new System.Windows.Forms.Label();
            this.numConversionRateMinus = new System.Windows.Forms.NumericUpDown();
            this.lbConversionRateMinusValue = new System.Windows.Forms.Label();
            this.gbAutoDispStart = new System.Windows.Forms.GroupBox();
            this.lbAutoDispStartUnit = new System.Windows.Forms.Label();
            this.numAutoDispStart = new System.Windows.Forms.NumericUpDown();
            this.lbAutoDispStartValue = new System.Windows.Forms.Label();
            this.gbDisplayCycle = new System.Windows.Forms.GroupBox();
            this.lbDisplayCycleUnit = new System.Windows.Forms.Label();
            this.numDisplayCycle = new System.Windows.Forms.NumericUpDown();
            this.lbDisplayCycleValue = new System.Windows.Forms.Label();
            this.gbLuminance = new System.Windows.Forms.GroupBox();
            this.numLuminance = new System.Windows.Forms.NumericUpDown();
            this.lbLuminanceUnit = new System.Windows.Forms.Label();
            this.lbLuminanceValue = new System.Windows.Forms.Label();
            this.backgroundWorkerParam = new System.ComponentModel.BackgroundWorker();
            this.gbPhaseWire = new System.Windows.Forms.GroupBox();
            this.rb3P4W = new System.Windows.Forms.RadioButton();
            this.rb3P3W = new System.Windows.Forms.RadioButton();
            this.lbPhaseWireSel = new System.Windows.Forms.Label();
            this.rb1P3W = new System.Windows.Forms.RadioButton();
            this.rb1P2W = new System.Windows.Forms.RadioButton();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabPagePOW1 = new System.Windows.Forms.TabPage();
            this.tabPagePOW2 = new System.Windows.Forms.TabPage();
            this.gbConversionRateMinusT4 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.numConversionRateMinusT4 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRateMinusT3 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numConversionRateMinusT3 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRateMinusT2 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numConversionRateMinusT2 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRateMinusT1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numConversionRateMinusT1 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRatePlusT4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numConversionRatePlusT4 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRatePlusT3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numConversionRatePlusT3 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRatePlusT2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numConversionRatePlusT2 = new System.Windows.Forms.NumericUpDown();
            this.gbConversionRatePlusT1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numConversionRatePlusT1 = new System.Windows.Forms.NumericUpDown();
            this.tabPageDemand = new System.Windows.Forms.TabPage();
            this.gbDemand30PlsRate = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.numDem30PlsRate = new System.Windows.Forms.NumericUpDown();
            this.gbDemand30PlsFact = new System.Windows.Forms.GroupBox();
            this.radioDem30PlsFact_2K = new System.Windows.Forms.RadioButton();
            this.radioDem30PlsFact_50K = new System.Windows.Forms.RadioButton();
            this.gbDemand30PlsType = new System.Windows.Forms.GroupBox();
            this.radioDem30PlsUnit_PULSE = new System.Windows.Forms.RadioButton();
            this.radioDem30PlsUnit_kWh = new System.Windows.Forms.RadioButton();
            this.gbDemand30Input = new System.Windows.Forms.GroupBox();
            this.radioDem30Input_Pulse = new System.Windows.Forms.RadioButton();
            this.radioDem30Input_CT = new System.Windows.Forms.RadioButton();
            this.gbDemand30Method = new System.Windows.Forms.GroupBox();
            this.radioDem30Method_Average = new System.Windows.Forms.RadioButton();
            this.radioDem30Method_Addition = new System.Windows.Forms.RadioButton();
            this.gbDemandInt2 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.numDemandInt2 = new System.Windows.Forms.NumericUpDown();
            this.gbDemandInt1 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.numDemandInt1 = new System.Windows.Forms.NumericUpDown();
            this.gbCurDemandInt = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.numCurDemandInt = new System.Windows.Forms.NumericUpDown();
            this.gbDemandType = new System.Windows.Forms.GroupBox();
            this.radioDemandType30Min = new System.Windows.Forms.RadioButton();
            this.radioDemandTypeFixed = new System.Windows.Forms.RadioButton();
            this.radioDemandTypeSlide = new System.Windows.Forms.RadioButton();
            this.radioDemandTypePeak = new System.Windows.Forms.RadioButton();
            this.tabPageCOM = new System.Windows.Forms.TabPage();
            this.gbComStopbit = new System.Windows.Forms.GroupBox();
            this.radioComStop_2bit = new System.Windows.Forms.RadioButton();
            this.radioComStop_1bit = new System.Windows.Forms.RadioButton();
            this.gbComFormat = new System.Windows.Forms.GroupBox();
            this.radioComFormat_8E = new System.Windows.Forms.RadioButton();
            this.radioComFormat_8N = new System.Windows.Forms.RadioButton();
            this.radioComFormat_8O = new System.Windows.Forms.RadioButton();
            this.gbComSpeed = new System.Windows.Forms.GroupBox();
            this.radioComSpeed_38400 = new System.Windows.Forms.RadioButton();
            this.radioComSpeed_4800 = new System.Windows.Forms.RadioButton();
            this.radioComSpeed_19200 = new System.Windows.Forms.RadioButton();
            this.radioComSpeed_9600 = new System.Windows.Forms.RadioButton();
            this.radioComSpeed_2400 = new System.Windows.Forms.RadioButton();
            this.radioComSpeed_1200 = new System.Windows.Forms.RadioButton();
            this.tabPageOPT = new System.Windows.Forms.TabPage();
            this.tabPageCAL = new System.Windows.Forms.TabPage();
            this.btnClockWrite = new System.Windows.Forms.Button();
            this.btnClockRead = new System.Windows.Forms.Button();
            this.gbCalendar = new System.Windows.Forms.GroupBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.tabPageMan = new System.Windows.Forms.TabPage();
            this.panelDesignateTitle = new System.Windows.Forms.Panel();
            this.lbDecHex = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbDTrange = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAllDisplay = new System.Windows.Forms.Button();
            this.panelDesignate = new System.Windows.Forms.Panel();
            this.lbBottomAnchor = new System.Windows.Forms.Label();
            this.chkDTNo2 = new System.Windows.Forms.CheckBox();
            this.btnDTHelp1 = new System.Windows.Forms.Button();
            this.comboDTWelknown1 = new System.Windows.Forms.ComboBox();
            this.numDTvalue1 = new System.Windows.Forms.NumericUpDown();
            this.numDTaddr1 = new System.Windows.Forms.NumericUpDown();
            this.cbDTtype1 = new System.Windows.Forms.ComboBox();
            this.chkDTNo1 = new System.Windows.Forms.CheckBox();
            this.btnItem1Read = new System.Windows.Forms.Button();
            this.btnItem1Write = new System.Windows.Forms.Button();
            this.lbFormAnchor = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbResponseTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numResponseTime)).BeginInit();
            this.gbOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStationApplyOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationReadOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationRangeMin)).BeginInit();
            this.gbCtType.SuspendLayout();
            this.gbPrimaryCur5A.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrimaryCur5A)).BeginInit();
            this.gbVtRatio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVtRatio)).BeginInit();
            this.gbTempCorrection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTempCorrection)).BeginInit();
            this.gbAutoOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoOff)).BeginInit();
            this.gbConversionRatePlus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlus)).BeginInit();
            this.gbConversionRateMinus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinus)).BeginInit();
            this.gbAutoDispStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoDispStart)).BeginInit();
            this.gbDisplayCycle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayCycle)).BeginInit();
            this.gbLuminance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLuminance)).BeginInit();
            this.gbPhaseWire.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabPagePOW1.SuspendLayout();
            this.tabPagePOW2.SuspendLayout();
            this.gbConversionRateMinusT4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT4)).BeginInit();
            this.gbConversionRateMinusT3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT3)).BeginInit();
            this.gbConversionRateMinusT2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT2)).BeginInit();
            this.gbConversionRateMinusT1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT1)).BeginInit();
            this.gbConversionRatePlusT4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT4)).BeginInit();
            this.gbConversionRatePlusT3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT3)).BeginInit();
            this.gbConversionRatePlusT2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT2)).BeginInit();
            this.gbConversionRatePlusT1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT1)).BeginInit();
            this.tabPageDemand.SuspendLayout();
            this.gbDemand30PlsRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDem30PlsRate)).BeginInit();
            this.gbDemand30PlsFact.SuspendLayout();
            this.gbDemand30PlsType.SuspendLayout();
            this.gbDemand30Input.SuspendLayout();
            this.gbDemand30Method.SuspendLayout();
            this.gbDemandInt2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDemandInt2)).BeginInit();
            this.gbDemandInt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDemandInt1)).BeginInit();
            this.gbCurDemandInt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurDemandInt)).BeginInit();
            this.gbDemandType.SuspendLayout();
            this.tabPageCOM.SuspendLayout();
            this.gbComStopbit.SuspendLayout();
            this.gbComFormat.SuspendLayout();
            this.gbComSpeed.SuspendLayout();
            this.tabPageOPT.SuspendLayout();
            this.tabPageCAL.SuspendLayout();
            this.gbCalendar.SuspendLayout();
            this.tabPageMan.SuspendLayout();
            this.panelDesignateTitle.SuspendLayout();
            this.panelDesignate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDTvalue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDTaddr1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.monitorToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.toolStripSeparator2,
            this.SaveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.eXitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            resources.ApplyResources(this.FileToolStripMenuItem, "FileToolStripMenuItem");
            // 
            // NewToolStripMenuItem
            // 
            resources.ApplyResources(this.NewToolStripMenuItem, "NewToolStripMenuItem");
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // OpenToolStripMenuItem
            // 
            resources.ApplyResources(this.OpenToolStripMenuItem, "OpenToolStripMenuItem");
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            this.OpenToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // SaveToolStripMenuItem
            // 
            resources.ApplyResources(this.SaveToolStripMenuItem, "SaveToolStripMenuItem");
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // eXitToolStripMenuItem
            // 
            this.eXitToolStripMenuItem.Name = "eXitToolStripMenuItem";
            resources.ApplyResources(this.eXitToolStripMenuItem, "eXitToolStripMenuItem");
            this.eXitToolStripMenuItem.Click += new System.EventHandler(this.eXitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationSetupToolStripMenuItem,
            this.selectStationNumberToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // communicationSetupToolStripMenuItem
            // 
            resources.ApplyResources(this.communicationSetupToolStripMenuItem, "communicationSetupToolStripMenuItem");
            this.communicationSetupToolStripMenuItem.Name = "communicationSetupToolStripMenuItem";
            this.communicationSetupToolStripMenuItem.Click += new System.EventHandler(this.communicationSetupToolStripMenuItem_Click);
            // 
            // selectStationNumberToolStripMenuItem
            // 
            resources.ApplyResources(this.selectStationNumberToolStripMenuItem, "selectStationNumberToolStripMenuItem");
            this.selectStationNumberToolStripMenuItem.Name = "selectStationNumberToolStripMenuItem";
            this.selectStationNumberToolStripMenuItem.Click += new System.EventHandler(this.selectStationNumberToolStripMenuItem_Click);
            // 
            // monitorToolStripMenuItem
            // 
            this.monitorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monitorRegsterValueToolStripMenuItem,
            this.toolStripSeparator4,
            this.unitListUnderConnectionToolStripMenuItem});
            resources.ApplyResources(this.monitorToolStripMenuItem, "monitorToolStripMenuItem");
            this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
            // 
            // monitorRegsterValueToolStripMenuItem
            // 
            resources.ApplyResources(this.monitorRegsterValueToolStripMenuItem, "monitorRegsterValueToolStripMenuItem");
            this.monitorRegsterValueToolStripMenuItem.Name = "monitorRegsterValueToolStripMenuItem";
            this.monitorRegsterValueToolStripMenuItem.Click += new System.EventHandler(this.monitorRegsterValueToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // unitListUnderConnectionToolStripMenuItem
            // 
            resources.ApplyResources(this.unitListUnderConnectionToolStripMenuItem, "unitListUnderConnectionToolStripMenuItem");
            this.unitListUnderConnectionToolStripMenuItem.Name = "unitListUnderConnectionToolStripMenuItem";
            this.unitListUnderConnectionToolStripMenuItem.Click += new System.EventHandler(this.unitListUnderConnectionToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            resources.ApplyResources(this.HelpToolStripMenuItem, "HelpToolStripMenuItem");
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            resources.ApplyResources(this.AboutToolStripMenuItem, "AboutToolStripMenuItem");
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripButton,
            this.OpenToolStripButton,
            this.SaveToolStripButton,
            this.SaveAstoolStripButton,
            this.toolStripSeparator,
            this.communicationSetupToolStripButton,
            this.selectStationNumberToolStripButton,
            this.toolStripSeparator1,
            this.monitorRegsterValueToolStripButton,
            this.UnitConnectToolStripButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // NewToolStripButton
            // 
            this.NewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.NewToolStripButton, "NewToolStripButton");
            this.NewToolStripButton.Name = "NewToolStripButton";
            this.NewToolStripButton.Click += new System.EventHandler(this.NewToolStripButton_Click);
            // 
            // OpenToolStripButton
            // 
            this.OpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.OpenToolStripButton, "OpenToolStripButton");
            this.OpenToolStripButton.Name = "OpenToolStripButton";
            this.OpenToolStripButton.Click += new System.EventHandler(this.OpenToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.SaveToolStripButton, "SaveToolStripButton");
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // SaveAstoolStripButton
            // 
            this.SaveAstoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.SaveAstoolStripButton, "SaveAstoolStripButton");
            this.SaveAstoolStripButton.Name = "SaveAstoolStripButton";
            this.SaveAstoolStripButton.Click += new System.EventHandler(this.SaveAstoolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // communicationSetupToolStripButton
            // 
            this.communicationSetupToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.communicationSetupToolStripButton, "communicationSetupToolStripButton");
            this.communicationSetupToolStripButton.Name = "communicationSetupToolStripButton";
            this.communicationSetupToolStripButton.Click += new System.EventHandler(this.communicationSetupToolStripButton_Click);
            // 
            // selectStationNumberToolStripButton
            // 
            this.selectStationNumberToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.selectStationNumberToolStripButton, "selectStationNumberToolStripButton");
            this.selectStationNumberToolStripButton.Name = "selectStationNumberToolStripButton";
            this.selectStationNumberToolStripButton.Click += new System.EventHandler(this.selectStationNumberToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // monitorRegsterValueToolStripButton
            // 
            this.monitorRegsterValueToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.monitorRegsterValueToolStripButton, "monitorRegsterValueToolStripButton");
            this.monitorRegsterValueToolStripButton.Name = "monitorRegsterValueToolStripButton";
            this.monitorRegsterValueToolStripButton.Click += new System.EventHandler(this.monitorRegsterValueToolStripButton_Click);
            // 
            // UnitConnectToolStripButton
            // 
            this.UnitConnectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.UnitConnectToolStripButton, "UnitConnectToolStripButton");
            this.UnitConnectToolStripButton.Name = "UnitConnectToolStripButton";
            this.UnitConnectToolStripButton.Click += new System.EventHandler(this.UnitConnectToolStripButton_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusNetwork,
            this.toolStripStatusLabel1,
            this.toolStripProgressBarComm,
            this.toolStripStatusLbComStat});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusNetwork
            // 
            this.toolStripStatusNetwork.Name = "toolStripStatusNetwork";
            resources.ApplyResources(this.toolStripStatusNetwork, "toolStripStatusNetwork");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripProgressBarComm
            // 
            this.toolStripProgressBarComm.Name = "toolStripProgressBarComm";
            resources.ApplyResources(this.toolStripProgressBarComm, "toolStripProgressBarComm");
            // 
            // toolStripStatusLbComStat
            // 
            this.toolStripStatusLbComStat.Name = "toolStripStatusLbComStat";
            resources.ApplyResources(this.toolStripStatusLbComStat, "toolStripStatusLbComStat");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gbResponseTime
            // 
            this.gbResponseTime.Controls.Add(this.lbResponseTimeUnit);
            this.gbResponseTime.Controls.Add(this.numResponseTime);
            this.gbResponseTime.Controls.Add(this.lbResponseTimeValue);
            resources.ApplyResources(this.gbResponseTime, "gbResponseTime");
            this.gbResponseTime.Name = "gbResponseTime";
            this.gbResponseTime.TabStop = false;
            // 
            // lbResponseTimeUnit
            // 
            resources.ApplyResources(this.lbResponseTimeUnit, "lbResponseTimeUnit");
            this.lbResponseTimeUnit.Name = "lbResponseTimeUnit";
            // 
            // numResponseTime
            // 
            resources.ApplyResources(this.numResponseTime, "numResponseTime");
            this.numResponseTime.Name = "numResponseTime";
            this.numResponseTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numResponseTime.ValueChanged += new System.EventHandler(this.numResponseTime_ValueChanged);
            this.numResponseTime.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbResponseTimeValue
            // 
            resources.ApplyResources(this.lbResponseTimeValue, "lbResponseTimeValue");
            this.lbResponseTimeValue.Name = "lbResponseTimeValue";
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.cbVerifyAfterBuroadcast);
            this.gbOperation.Controls.Add(this.btnApply);
            this.gbOperation.Controls.Add(this.btnRead);
            this.gbOperation.Controls.Add(this.numStationApplyOne);
            this.gbOperation.Controls.Add(this.lbStationApplyOne);
            this.gbOperation.Controls.Add(this.numStationReadOne);
            this.gbOperation.Controls.Add(this.lbStationReadOne);
            this.gbOperation.Controls.Add(this.rbOperationReadOne);
            this.gbOperation.Controls.Add(this.numStationRangeMax);
            this.gbOperation.Controls.Add(this.lbStationRangeThru);
            this.gbOperation.Controls.Add(this.lbStationRange);
            this.gbOperation.Controls.Add(this.rbOperationApplyOne);
            this.gbOperation.Controls.Add(this.rbOperationApplyRange);
            this.gbOperation.Controls.Add(this.rbOperationApplyAll);
            this.gbOperation.Controls.Add(this.numStationRangeMin);
            resources.ApplyResources(this.gbOperation, "gbOperation");
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.TabStop = false;
            // 
            // cbVerifyAfterBuroadcast
            // 
            resources.ApplyResources(this.cbVerifyAfterBuroadcast, "cbVerifyAfterBuroadcast");
            this.cbVerifyAfterBuroadcast.Name = "cbVerifyAfterBuroadcast";
            this.cbVerifyAfterBuroadcast.UseVisualStyleBackColor = true;
            this.cbVerifyAfterBuroadcast.CheckedChanged += new System.EventHandler(this.cbVerifyAfterBuroadcast_CheckedChanged);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // numStationApplyOne
            // 
            resources.ApplyResources(this.numStationApplyOne, "numStationApplyOne");
            this.numStationApplyOne.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numStationApplyOne.Name = "numStationApplyOne";
            this.numStationApplyOne.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStationApplyOne.ValueChanged += new System.EventHandler(this.numStationApplyOne_ValueChanged);
            this.numStationApplyOne.Leave += new System.EventHandler(this.numStationApplyOne_Leave);
            // 
            // lbStationApplyOne
            // 
            resources.ApplyResources(this.lbStationApplyOne, "lbStationApplyOne");
            this.lbStationApplyOne.Name = "lbStationApplyOne";
            // 
            // numStationReadOne
            // 
            resources.ApplyResources(this.numStationReadOne, "numStationReadOne");
            this.numStationReadOne.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numStationReadOne.Name = "numStationReadOne";
            this.numStationReadOne.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStationReadOne.ValueChanged += new System.EventHandler(this.numStationReadOne_ValueChanged);
            this.numStationReadOne.Leave += new System.EventHandler(this.numStationReadOne_Leave);
            // 
            // lbStationReadOne
            // 
            resources.ApplyResources(this.lbStationReadOne, "lbStationReadOne");
            this.lbStationReadOne.Name = "lbStationReadOne";
            // 
            // rbOperationReadOne
            // 
            resources.ApplyResources(this.rbOperationReadOne, "rbOperationReadOne");
            this.rbOperationReadOne.Checked = true;
            this.rbOperationReadOne.Name = "rbOperationReadOne";
            this.rbOperationReadOne.TabStop = true;
            this.rbOperationReadOne.UseVisualStyleBackColor = true;
            this.rbOperationReadOne.CheckedChanged += new System.EventHandler(this.rbOperationReadOne_CheckedChanged);
            // 
            // numStationRangeMax
            // 
            resources.ApplyResources(this.numStationRangeMax, "numStationRangeMax");
            this.numStationRangeMax.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numStationRangeMax.Name = "numStationRangeMax";
            this.numStationRangeMax.Value = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.numStationRangeMax.ValueChanged += new System.EventHandler(this.numStationRangeMax_ValueChanged);
            this.numStationRangeMax.Leave += new System.EventHandler(this.numStationRangeMax_Leave);
            // 
            // lbStationRangeThru
            // 
            resources.ApplyResources(this.lbStationRangeThru, "lbStationRangeThru");
            this.lbStationRangeThru.Name = "lbStationRangeThru";
            // 
            // lbStationRange
            // 
            resources.ApplyResources(this.lbStationRange, "lbStationRange");
            this.lbStationRange.Name = "lbStationRange";
            // 
            // rbOperationApplyOne
            // 
            resources.ApplyResources(this.rbOperationApplyOne, "rbOperationApplyOne");
            this.rbOperationApplyOne.Name = "rbOperationApplyOne";
            this.rbOperationApplyOne.UseVisualStyleBackColor = true;
            this.rbOperationApplyOne.CheckedChanged += new System.EventHandler(this.rbOperationReadOne_CheckedChanged);
            // 
            // rbOperationApplyRange
            // 
            resources.ApplyResources(this.rbOperationApplyRange, "rbOperationApplyRange");
            this.rbOperationApplyRange.Name = "rbOperationApplyRange";
            this.rbOperationApplyRange.UseVisualStyleBackColor = true;
            this.rbOperationApplyRange.CheckedChanged += new System.EventHandler(this.rbOperationReadOne_CheckedChanged);
            // 
            // rbOperationApplyAll
            // 
            resources.ApplyResources(this.rbOperationApplyAll, "rbOperationApplyAll");
            this.rbOperationApplyAll.Name = "rbOperationApplyAll";
            this.rbOperationApplyAll.UseVisualStyleBackColor = true;
            this.rbOperationApplyAll.CheckedChanged += new System.EventHandler(this.rbOperationReadOne_CheckedChanged);
            // 
            // numStationRangeMin
            // 
            resources.ApplyResources(this.numStationRangeMin, "numStationRangeMin");
            this.numStationRangeMin.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numStationRangeMin.Name = "numStationRangeMin";
            this.numStationRangeMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStationRangeMin.ValueChanged += new System.EventHandler(this.numStationRangeMin_ValueChanged);
            this.numStationRangeMin.Leave += new System.EventHandler(this.numStationRangeMin_Leave);
            // 
            // gbCtType
            // 
            this.gbCtType.Controls.Add(this.lbCtTypeSel);
            this.gbCtType.Controls.Add(this.rbCT_5A);
            this.gbCtType.Controls.Add(this.rbCT_1A);
            resources.ApplyResources(this.gbCtType, "gbCtType");
            this.gbCtType.Name = "gbCtType";
            this.gbCtType.TabStop = false;
            // 
            // lbCtTypeSel
            // 
            resources.ApplyResources(this.lbCtTypeSel, "lbCtTypeSel");
            this.lbCtTypeSel.Name = "lbCtTypeSel";
            // 
            // rbCT_5A
            // 
            resources.ApplyResources(this.rbCT_5A, "rbCT_5A");
            this.rbCT_5A.Checked = true;
            this.rbCT_5A.Name = "rbCT_5A";
            this.rbCT_5A.TabStop = true;
            this.rbCT_5A.UseVisualStyleBackColor = true;
            this.rbCT_5A.CheckedChanged += new System.EventHandler(this.rbCT_5A_CheckedChanged);
            // 
            // rbCT_1A
            // 
            resources.ApplyResources(this.rbCT_1A, "rbCT_1A");
            this.rbCT_1A.Name = "rbCT_1A";
            this.rbCT_1A.UseVisualStyleBackColor = true;
            this.rbCT_1A.CheckedChanged += new System.EventHandler(this.rbCT_1A_CheckedChanged);
            // 
            // gbPrimaryCur5A
            // 
            this.gbPrimaryCur5A.Controls.Add(this.lbPrimaryCur5AUnit);
            this.gbPrimaryCur5A.Controls.Add(this.numPrimaryCur5A);
            this.gbPrimaryCur5A.Controls.Add(this.lbPrimaryCur5AValue);
            resources.ApplyResources(this.gbPrimaryCur5A, "gbPrimaryCur5A");
            this.gbPrimaryCur5A.Name = "gbPrimaryCur5A";
            this.gbPrimaryCur5A.TabStop = false;
            // 
            // lbPrimaryCur5AUnit
            // 
            resources.ApplyResources(this.lbPrimaryCur5AUnit, "lbPrimaryCur5AUnit");
            this.lbPrimaryCur5AUnit.Name = "lbPrimaryCur5AUnit";
            // 
            // numPrimaryCur5A
            // 
            resources.ApplyResources(this.numPrimaryCur5A, "numPrimaryCur5A");
            this.numPrimaryCur5A.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numPrimaryCur5A.Name = "numPrimaryCur5A";
            this.numPrimaryCur5A.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numPrimaryCur5A.ValueChanged += new System.EventHandler(this.numPrimaryCur5A_ValueChanged);
            this.numPrimaryCur5A.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbPrimaryCur5AValue
            // 
            resources.ApplyResources(this.lbPrimaryCur5AValue, "lbPrimaryCur5AValue");
            this.lbPrimaryCur5AValue.Name = "lbPrimaryCur5AValue";
            // 
            // gbVtRatio
            // 
            this.gbVtRatio.Controls.Add(this.lbVtRatioUnit);
            this.gbVtRatio.Controls.Add(this.numVtRatio);
            this.gbVtRatio.Controls.Add(this.lbVtRatioValue);
            resources.ApplyResources(this.gbVtRatio, "gbVtRatio");
            this.gbVtRatio.Name = "gbVtRatio";
            this.gbVtRatio.TabStop = false;
            // 
            // lbVtRatioUnit
            // 
            resources.ApplyResources(this.lbVtRatioUnit, "lbVtRatioUnit");
            this.lbVtRatioUnit.Name = "lbVtRatioUnit";
            // 
            // numVtRatio
            // 
            this.numVtRatio.DecimalPlaces = 2;
            this.numVtRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numVtRatio, "numVtRatio");
            this.numVtRatio.Maximum = new decimal(new int[] {
            60001,
            0,
            0,
            131072});
            this.numVtRatio.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            131072});
            this.numVtRatio.Name = "numVtRatio";
            this.numVtRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVtRatio.ValueChanged += new System.EventHandler(this.numVtRatio_ValueChanged);
            this.numVtRatio.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbVtRatioValue
            // 
            resources.ApplyResources(this.lbVtRatioValue, "lbVtRatioValue");
            this.lbVtRatioValue.Name = "lbVtRatioValue";
            // 
            // gbTempCorrection
            // 
            this.gbTempCorrection.Controls.Add(this.TempCorrectionUnit);
            this.gbTempCorrection.Controls.Add(this.numTempCorrection);
            this.gbTempCorrection.Controls.Add(this.lbTempCorrectionValue);
            resources.ApplyResources(this.gbTempCorrection, "gbTempCorrection");
            this.gbTempCorrection.Name = "gbTempCorrection";
            this.gbTempCorrection.TabStop = false;
            // 
            // TempCorrectionUnit
            // 
            resources.ApplyResources(this.TempCorrectionUnit, "TempCorrectionUnit");
            this.TempCorrectionUnit.Name = "TempCorrectionUnit";
            // 
            // numTempCorrection
            // 
            this.numTempCorrection.DecimalPlaces = 1;
            this.numTempCorrection.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numTempCorrection, "numTempCorrection");
            this.numTempCorrection.Maximum = new decimal(new int[] {
            1001,
            0,
            0,
            65536});
            this.numTempCorrection.Minimum = new decimal(new int[] {
            1001,
            0,
            0,
            -2147418112});
            this.numTempCorrection.Name = "numTempCorrection";
            this.numTempCorrection.ValueChanged += new System.EventHandler(this.numTempCorrection_ValueChanged);
            this.numTempCorrection.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbTempCorrectionValue
            // 
            resources.ApplyResources(this.lbTempCorrectionValue, "lbTempCorrectionValue");
            this.lbTempCorrectionValue.Name = "lbTempCorrectionValue";
            // 
            // gbAutoOff
            // 
            this.gbAutoOff.Controls.Add(this.lbAutoOffUnit);
            this.gbAutoOff.Controls.Add(this.numAutoOff);
            this.gbAutoOff.Controls.Add(this.lbAutoOffValue);
            resources.ApplyResources(this.gbAutoOff, "gbAutoOff");
            this.gbAutoOff.Name = "gbAutoOff";
            this.gbAutoOff.TabStop = false;
            // 
            // lbAutoOffUnit
            // 
            resources.ApplyResources(this.lbAutoOffUnit, "lbAutoOffUnit");
            this.lbAutoOffUnit.Name = "lbAutoOffUnit";
            // 
            // numAutoOff
            // 
            resources.ApplyResources(this.numAutoOff, "numAutoOff");
            this.numAutoOff.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numAutoOff.Name = "numAutoOff";
            this.numAutoOff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAutoOff.ValueChanged += new System.EventHandler(this.numAutoOff_ValueChanged);
            this.numAutoOff.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbAutoOffValue
            // 
            resources.ApplyResources(this.lbAutoOffValue, "lbAutoOffValue");
            this.lbAutoOffValue.Name = "lbAutoOffValue";
            // 
            // gbConversionRatePlus
            // 
            this.gbConversionRatePlus.Controls.Add(this.lbgbConversionRatePlusUnit);
            this.gbConversionRatePlus.Controls.Add(this.numConversionRatePlus);
            this.gbConversionRatePlus.Controls.Add(this.lbgbConversionRatePlusValue);
            resources.ApplyResources(this.gbConversionRatePlus, "gbConversionRatePlus");
            this.gbConversionRatePlus.Name = "gbConversionRatePlus";
            this.gbConversionRatePlus.TabStop = false;
            // 
            // lbgbConversionRatePlusUnit
            // 
            resources.ApplyResources(this.lbgbConversionRatePlusUnit, "lbgbConversionRatePlusUnit");
            this.lbgbConversionRatePlusUnit.Name = "lbgbConversionRatePlusUnit";
            // 
            // numConversionRatePlus
            // 
            this.numConversionRatePlus.DecimalPlaces = 2;
            this.numConversionRatePlus.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRatePlus, "numConversionRatePlus");
            this.numConversionRatePlus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRatePlus.Name = "numConversionRatePlus";
            this.numConversionRatePlus.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRatePlus.ValueChanged += new System.EventHandler(this.numConversionRatePlus_ValueChanged);
            this.numConversionRatePlus.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbgbConversionRatePlusValue
            // 
            resources.ApplyResources(this.lbgbConversionRatePlusValue, "lbgbConversionRatePlusValue");
            this.lbgbConversionRatePlusValue.Name = "lbgbConversionRatePlusValue";
            // 
            // gbConversionRateMinus
            // 
            this.gbConversionRateMinus.Controls.Add(this.lbConversionRateMinusUnit);
            this.gbConversionRateMinus.Controls.Add(this.numConversionRateMinus);
            this.gbConversionRateMinus.Controls.Add(this.lbConversionRateMinusValue);
            resources.ApplyResources(this.gbConversionRateMinus, "gbConversionRateMinus");
            this.gbConversionRateMinus.Name = "gbConversionRateMinus";
            this.gbConversionRateMinus.TabStop = false;
            // 
            // lbConversionRateMinusUnit
            // 
            resources.ApplyResources(this.lbConversionRateMinusUnit, "lbConversionRateMinusUnit");
            this.lbConversionRateMinusUnit.Name = "lbConversionRateMinusUnit";
            // 
            // numConversionRateMinus
            // 
            this.numConversionRateMinus.DecimalPlaces = 2;
            this.numConversionRateMinus.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRateMinus, "numConversionRateMinus");
            this.numConversionRateMinus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRateMinus.Name = "numConversionRateMinus";
            this.numConversionRateMinus.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRateMinus.ValueChanged += new System.EventHandler(this.numConversionRateMinus_ValueChanged);
            this.numConversionRateMinus.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbConversionRateMinusValue
            // 
            resources.ApplyResources(this.lbConversionRateMinusValue, "lbConversionRateMinusValue");
            this.lbConversionRateMinusValue.Name = "lbConversionRateMinusValue";
            // 
            // gbAutoDispStart
            // 
            this.gbAutoDispStart.Controls.Add(this.lbAutoDispStartUnit);
            this.gbAutoDispStart.Controls.Add(this.numAutoDispStart);
            this.gbAutoDispStart.Controls.Add(this.lbAutoDispStartValue);
            resources.ApplyResources(this.gbAutoDispStart, "gbAutoDispStart");
            this.gbAutoDispStart.Name = "gbAutoDispStart";
            this.gbAutoDispStart.TabStop = false;
            // 
            // lbAutoDispStartUnit
            // 
            resources.ApplyResources(this.lbAutoDispStartUnit, "lbAutoDispStartUnit");
            this.lbAutoDispStartUnit.Name = "lbAutoDispStartUnit";
            // 
            // numAutoDispStart
            // 
            resources.ApplyResources(this.numAutoDispStart, "numAutoDispStart");
            this.numAutoDispStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numAutoDispStart.Name = "numAutoDispStart";
            this.numAutoDispStart.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAutoDispStart.ValueChanged += new System.EventHandler(this.numAutoDispStart_ValueChanged);
            this.numAutoDispStart.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbAutoDispStartValue
            // 
            resources.ApplyResources(this.lbAutoDispStartValue, "lbAutoDispStartValue");
            this.lbAutoDispStartValue.Name = "lbAutoDispStartValue";
            // 
            // gbDisplayCycle
            // 
            this.gbDisplayCycle.Controls.Add(this.lbDisplayCycleUnit);
            this.gbDisplayCycle.Controls.Add(this.numDisplayCycle);
            this.gbDisplayCycle.Controls.Add(this.lbDisplayCycleValue);
            resources.ApplyResources(this.gbDisplayCycle, "gbDisplayCycle");
            this.gbDisplayCycle.Name = "gbDisplayCycle";
            this.gbDisplayCycle.TabStop = false;
            // 
            // lbDisplayCycleUnit
            // 
            resources.ApplyResources(this.lbDisplayCycleUnit, "lbDisplayCycleUnit");
            this.lbDisplayCycleUnit.Name = "lbDisplayCycleUnit";
            // 
            // numDisplayCycle
            // 
            resources.ApplyResources(this.numDisplayCycle, "numDisplayCycle");
            this.numDisplayCycle.Name = "numDisplayCycle";
            this.numDisplayCycle.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numDisplayCycle.ValueChanged += new System.EventHandler(this.numDisplayCycle_ValueChanged);
            this.numDisplayCycle.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbDisplayCycleValue
            // 
            resources.ApplyResources(this.lbDisplayCycleValue, "lbDisplayCycleValue");
            this.lbDisplayCycleValue.Name = "lbDisplayCycleValue";
            // 
            // gbLuminance
            // 
            this.gbLuminance.Controls.Add(this.numLuminance);
            this.gbLuminance.Controls.Add(this.lbLuminanceUnit);
            this.gbLuminance.Controls.Add(this.lbLuminanceValue);
            resources.ApplyResources(this.gbLuminance, "gbLuminance");
            this.gbLuminance.Name = "gbLuminance";
            this.gbLuminance.TabStop = false;
            // 
            // numLuminance
            // 
            resources.ApplyResources(this.numLuminance, "numLuminance");
            this.numLuminance.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numLuminance.Name = "numLuminance";
            this.numLuminance.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numLuminance.ValueChanged += new System.EventHandler(this.numLuminance_ValueChanged);
            this.numLuminance.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // lbLuminanceUnit
            // 
            resources.ApplyResources(this.lbLuminanceUnit, "lbLuminanceUnit");
            this.lbLuminanceUnit.Name = "lbLuminanceUnit";
            // 
            // lbLuminanceValue
            // 
            resources.ApplyResources(this.lbLuminanceValue, "lbLuminanceValue");
            this.lbLuminanceValue.Name = "lbLuminanceValue";
            // 
            // backgroundWorkerParam
            // 
            this.backgroundWorkerParam.WorkerReportsProgress = true;
            this.backgroundWorkerParam.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerParam_DoWork);
            this.backgroundWorkerParam.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerParam_ProgressChanged);
            this.backgroundWorkerParam.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerParam_RunWorkerCompleted);
            // 
            // gbPhaseWire
            // 
            this.gbPhaseWire.Controls.Add(this.rb3P4W);
            this.gbPhaseWire.Controls.Add(this.rb3P3W);
            this.gbPhaseWire.Controls.Add(this.lbPhaseWireSel);
            this.gbPhaseWire.Controls.Add(this.rb1P3W);
            this.gbPhaseWire.Controls.Add(this.rb1P2W);
            resources.ApplyResources(this.gbPhaseWire, "gbPhaseWire");
            this.gbPhaseWire.Name = "gbPhaseWire";
            this.gbPhaseWire.TabStop = false;
            // 
            // rb3P4W
            // 
            resources.ApplyResources(this.rb3P4W, "rb3P4W");
            this.rb3P4W.Name = "rb3P4W";
            this.rb3P4W.UseVisualStyleBackColor = true;
            this.rb3P4W.CheckedChanged += new System.EventHandler(this.rb3P4W_CheckedChanged);
            // 
            // rb3P3W
            // 
            resources.ApplyResources(this.rb3P3W, "rb3P3W");
            this.rb3P3W.Name = "rb3P3W";
            this.rb3P3W.UseVisualStyleBackColor = true;
            this.rb3P3W.CheckedChanged += new System.EventHandler(this.rb3P3W_CheckedChanged);
            // 
            // lbPhaseWireSel
            // 
            resources.ApplyResources(this.lbPhaseWireSel, "lbPhaseWireSel");
            this.lbPhaseWireSel.Name = "lbPhaseWireSel";
            // 
            // rb1P3W
            // 
            resources.ApplyResources(this.rb1P3W, "rb1P3W");
            this.rb1P3W.Name = "rb1P3W";
            this.rb1P3W.UseVisualStyleBackColor = true;
            this.rb1P3W.CheckedChanged += new System.EventHandler(this.rb1P3W_CheckedChanged);
            // 
            // rb1P2W
            // 
            resources.ApplyResources(this.rb1P2W, "rb1P2W");
            this.rb1P2W.Checked = true;
            this.rb1P2W.Name = "rb1P2W";
            this.rb1P2W.TabStop = true;
            this.rb1P2W.UseVisualStyleBackColor = true;
            this.rb1P2W.CheckedChanged += new System.EventHandler(this.rb1P2W_CheckedChanged);
            // 
            // tabSettings
            // 
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Controls.Add(this.tabPagePOW1);
            this.tabSettings.Controls.Add(this.tabPagePOW2);
            this.tabSettings.Controls.Add(this.tabPageDemand);
            this.tabSettings.Controls.Add(this.tabPageCOM);
            this.tabSettings.Controls.Add(this.tabPageOPT);
            this.tabSettings.Controls.Add(this.tabPageCAL);
            this.tabSettings.Controls.Add(this.tabPageMan);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.SelectedIndexChanged += new System.EventHandler(this.tabSettings_SelectedIndexChanged);
            // 
            // tabPagePOW1
            // 
            this.tabPagePOW1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePOW1.Controls.Add(this.gbPhaseWire);
            this.tabPagePOW1.Controls.Add(this.gbCtType);
            this.tabPagePOW1.Controls.Add(this.gbPrimaryCur5A);
            this.tabPagePOW1.Controls.Add(this.gbVtRatio);
            resources.ApplyResources(this.tabPagePOW1, "tabPagePOW1");
            this.tabPagePOW1.Name = "tabPagePOW1";
            // 
            // tabPagePOW2
            // 
            this.tabPagePOW2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePOW2.Controls.Add(this.gbConversionRateMinusT4);
            this.tabPagePOW2.Controls.Add(this.gbConversionRateMinusT3);
            this.tabPagePOW2.Controls.Add(this.gbConversionRateMinusT2);
            this.tabPagePOW2.Controls.Add(this.gbConversionRateMinusT1);
            this.tabPagePOW2.Controls.Add(this.gbConversionRatePlusT4);
            this.tabPagePOW2.Controls.Add(this.gbConversionRatePlusT3);
            this.tabPagePOW2.Controls.Add(this.gbConversionRatePlusT2);
            this.tabPagePOW2.Controls.Add(this.gbConversionRatePlusT1);
            this.tabPagePOW2.Controls.Add(this.gbConversionRatePlus);
            this.tabPagePOW2.Controls.Add(this.gbConversionRateMinus);
            resources.ApplyResources(this.tabPagePOW2, "tabPagePOW2");
            this.tabPagePOW2.Name = "tabPagePOW2";
            // 
            // gbConversionRateMinusT4
            // 
            this.gbConversionRateMinusT4.Controls.Add(this.label20);
            this.gbConversionRateMinusT4.Controls.Add(this.numConversionRateMinusT4);
            resources.ApplyResources(this.gbConversionRateMinusT4, "gbConversionRateMinusT4");
            this.gbConversionRateMinusT4.Name = "gbConversionRateMinusT4";
            this.gbConversionRateMinusT4.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // numConversionRateMinusT4
            // 
            this.numConversionRateMinusT4.DecimalPlaces = 2;
            this.numConversionRateMinusT4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRateMinusT4, "numConversionRateMinusT4");
            this.numConversionRateMinusT4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRateMinusT4.Name = "numConversionRateMinusT4";
            this.numConversionRateMinusT4.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRateMinusT4.ValueChanged += new System.EventHandler(this.numConversionRateMinus_ValueChanged);
            this.numConversionRateMinusT4.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRateMinusT3
            // 
            this.gbConversionRateMinusT3.Controls.Add(this.label18);
            this.gbConversionRateMinusT3.Controls.Add(this.numConversionRateMinusT3);
            resources.ApplyResources(this.gbConversionRateMinusT3, "gbConversionRateMinusT3");
            this.gbConversionRateMinusT3.Name = "gbConversionRateMinusT3";
            this.gbConversionRateMinusT3.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // numConversionRateMinusT3
            // 
            this.numConversionRateMinusT3.DecimalPlaces = 2;
            this.numConversionRateMinusT3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRateMinusT3, "numConversionRateMinusT3");
            this.numConversionRateMinusT3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRateMinusT3.Name = "numConversionRateMinusT3";
            this.numConversionRateMinusT3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRateMinusT3.ValueChanged += new System.EventHandler(this.numConversionRateMinus_ValueChanged);
            this.numConversionRateMinusT3.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRateMinusT2
            // 
            this.gbConversionRateMinusT2.Controls.Add(this.label16);
            this.gbConversionRateMinusT2.Controls.Add(this.numConversionRateMinusT2);
            resources.ApplyResources(this.gbConversionRateMinusT2, "gbConversionRateMinusT2");
            this.gbConversionRateMinusT2.Name = "gbConversionRateMinusT2";
            this.gbConversionRateMinusT2.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // numConversionRateMinusT2
            // 
            this.numConversionRateMinusT2.DecimalPlaces = 2;
            this.numConversionRateMinusT2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRateMinusT2, "numConversionRateMinusT2");
            this.numConversionRateMinusT2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRateMinusT2.Name = "numConversionRateMinusT2";
            this.numConversionRateMinusT2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRateMinusT2.ValueChanged += new System.EventHandler(this.numConversionRateMinus_ValueChanged);
            this.numConversionRateMinusT2.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRateMinusT1
            // 
            this.gbConversionRateMinusT1.Controls.Add(this.label14);
            this.gbConversionRateMinusT1.Controls.Add(this.numConversionRateMinusT1);
            resources.ApplyResources(this.gbConversionRateMinusT1, "gbConversionRateMinusT1");
            this.gbConversionRateMinusT1.Name = "gbConversionRateMinusT1";
            this.gbConversionRateMinusT1.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numConversionRateMinusT1
            // 
            this.numConversionRateMinusT1.DecimalPlaces = 2;
            this.numConversionRateMinusT1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRateMinusT1, "numConversionRateMinusT1");
            this.numConversionRateMinusT1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRateMinusT1.Name = "numConversionRateMinusT1";
            this.numConversionRateMinusT1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRateMinusT1.ValueChanged += new System.EventHandler(this.numConversionRateMinus_ValueChanged);
            this.numConversionRateMinusT1.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRatePlusT4
            // 
            this.gbConversionRatePlusT4.Controls.Add(this.label12);
            this.gbConversionRatePlusT4.Controls.Add(this.numConversionRatePlusT4);
            resources.ApplyResources(this.gbConversionRatePlusT4, "gbConversionRatePlusT4");
            this.gbConversionRatePlusT4.Name = "gbConversionRatePlusT4";
            this.gbConversionRatePlusT4.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numConversionRatePlusT4
            // 
            this.numConversionRatePlusT4.DecimalPlaces = 2;
            this.numConversionRatePlusT4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRatePlusT4, "numConversionRatePlusT4");
            this.numConversionRatePlusT4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRatePlusT4.Name = "numConversionRatePlusT4";
            this.numConversionRatePlusT4.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRatePlusT4.ValueChanged += new System.EventHandler(this.numConversionRatePlus_ValueChanged);
            this.numConversionRatePlusT4.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRatePlusT3
            // 
            this.gbConversionRatePlusT3.Controls.Add(this.label10);
            this.gbConversionRatePlusT3.Controls.Add(this.numConversionRatePlusT3);
            resources.ApplyResources(this.gbConversionRatePlusT3, "gbConversionRatePlusT3");
            this.gbConversionRatePlusT3.Name = "gbConversionRatePlusT3";
            this.gbConversionRatePlusT3.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numConversionRatePlusT3
            // 
            this.numConversionRatePlusT3.DecimalPlaces = 2;
            this.numConversionRatePlusT3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRatePlusT3, "numConversionRatePlusT3");
            this.numConversionRatePlusT3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRatePlusT3.Name = "numConversionRatePlusT3";
            this.numConversionRatePlusT3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRatePlusT3.ValueChanged += new System.EventHandler(this.numConversionRatePlus_ValueChanged);
            this.numConversionRatePlusT3.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRatePlusT2
            // 
            this.gbConversionRatePlusT2.Controls.Add(this.label8);
            this.gbConversionRatePlusT2.Controls.Add(this.numConversionRatePlusT2);
            resources.ApplyResources(this.gbConversionRatePlusT2, "gbConversionRatePlusT2");
            this.gbConversionRatePlusT2.Name = "gbConversionRatePlusT2";
            this.gbConversionRatePlusT2.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numConversionRatePlusT2
            // 
            this.numConversionRatePlusT2.DecimalPlaces = 2;
            this.numConversionRatePlusT2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRatePlusT2, "numConversionRatePlusT2");
            this.numConversionRatePlusT2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRatePlusT2.Name = "numConversionRatePlusT2";
            this.numConversionRatePlusT2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRatePlusT2.ValueChanged += new System.EventHandler(this.numConversionRatePlus_ValueChanged);
            this.numConversionRatePlusT2.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbConversionRatePlusT1
            // 
            this.gbConversionRatePlusT1.Controls.Add(this.label6);
            this.gbConversionRatePlusT1.Controls.Add(this.numConversionRatePlusT1);
            resources.ApplyResources(this.gbConversionRatePlusT1, "gbConversionRatePlusT1");
            this.gbConversionRatePlusT1.Name = "gbConversionRatePlusT1";
            this.gbConversionRatePlusT1.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numConversionRatePlusT1
            // 
            this.numConversionRatePlusT1.DecimalPlaces = 2;
            this.numConversionRatePlusT1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numConversionRatePlusT1, "numConversionRatePlusT1");
            this.numConversionRatePlusT1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numConversionRatePlusT1.Name = "numConversionRatePlusT1";
            this.numConversionRatePlusT1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numConversionRatePlusT1.ValueChanged += new System.EventHandler(this.numConversionRatePlus_ValueChanged);
            this.numConversionRatePlusT1.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // tabPageDemand
            // 
            this.tabPageDemand.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDemand.Controls.Add(this.gbDemand30PlsRate);
            this.tabPageDemand.Controls.Add(this.gbDemand30PlsFact);
            this.tabPageDemand.Controls.Add(this.gbDemand30PlsType);
            this.tabPageDemand.Controls.Add(this.gbDemand30Input);
            this.tabPageDemand.Controls.Add(this.gbDemand30Method);
            this.tabPageDemand.Controls.Add(this.gbDemandInt2);
            this.tabPageDemand.Controls.Add(this.gbDemandInt1);
            this.tabPageDemand.Controls.Add(this.gbCurDemandInt);
            this.tabPageDemand.Controls.Add(this.gbDemandType);
            resources.ApplyResources(this.tabPageDemand, "tabPageDemand");
            this.tabPageDemand.Name = "tabPageDemand";
            // 
            // gbDemand30PlsRate
            // 
            this.gbDemand30PlsRate.Controls.Add(this.label36);
            this.gbDemand30PlsRate.Controls.Add(this.numDem30PlsRate);
            resources.ApplyResources(this.gbDemand30PlsRate, "gbDemand30PlsRate");
            this.gbDemand30PlsRate.Name = "gbDemand30PlsRate";
            this.gbDemand30PlsRate.TabStop = false;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // numDem30PlsRate
            // 
            this.numDem30PlsRate.DecimalPlaces = 3;
            this.numDem30PlsRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numDem30PlsRate, "numDem30PlsRate");
            this.numDem30PlsRate.Maximum = new decimal(new int[] {
            100001,
            0,
            0,
            196608});
            this.numDem30PlsRate.Name = "numDem30PlsRate";
            this.numDem30PlsRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDem30PlsRate.ValueChanged += new System.EventHandler(this.numDem30PlsRate_ValueChanged);
            this.numDem30PlsRate.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbDemand30PlsFact
            // 
            this.gbDemand30PlsFact.Controls.Add(this.radioDem30PlsFact_2K);
            this.gbDemand30PlsFact.Controls.Add(this.radioDem30PlsFact_50K);
            resources.ApplyResources(this.gbDemand30PlsFact, "gbDemand30PlsFact");
            this.gbDemand30PlsFact.Name = "gbDemand30PlsFact";
            this.gbDemand30PlsFact.TabStop = false;
            // 
            // radioDem30PlsFact_2K
            // 
            resources.ApplyResources(this.radioDem30PlsFact_2K, "radioDem30PlsFact_2K");
            this.radioDem30PlsFact_2K.Name = "radioDem30PlsFact_2K";
            this.radioDem30PlsFact_2K.UseVisualStyleBackColor = true;
            this.radioDem30PlsFact_2K.CheckedChanged += new System.EventHandler(this.radioDem30PlsFact_CheckedChanged);
            // 
            // radioDem30PlsFact_50K
            // 
            resources.ApplyResources(this.radioDem30PlsFact_50K, "radioDem30PlsFact_50K");
            this.radioDem30PlsFact_50K.Name = "radioDem30PlsFact_50K";
            this.radioDem30PlsFact_50K.TabStop = true;
            this.radioDem30PlsFact_50K.UseVisualStyleBackColor = true;
            this.radioDem30PlsFact_50K.CheckedChanged += new System.EventHandler(this.radioDem30PlsFact_CheckedChanged);
            // 
            // gbDemand30PlsType
            // 
            this.gbDemand30PlsType.Controls.Add(this.radioDem30PlsUnit_PULSE);
            this.gbDemand30PlsType.Controls.Add(this.radioDem30PlsUnit_kWh);
            resources.ApplyResources(this.gbDemand30PlsType, "gbDemand30PlsType");
            this.gbDemand30PlsType.Name = "gbDemand30PlsType";
            this.gbDemand30PlsType.TabStop = false;
            // 
            // radioDem30PlsUnit_PULSE
            // 
            resources.ApplyResources(this.radioDem30PlsUnit_PULSE, "radioDem30PlsUnit_PULSE");
            this.radioDem30PlsUnit_PULSE.Name = "radioDem30PlsUnit_PULSE";
            this.radioDem30PlsUnit_PULSE.UseVisualStyleBackColor = true;
            this.radioDem30PlsUnit_PULSE.CheckedChanged += new System.EventHandler(this.radioDem30PlsUnit_CheckedChanged);
            // 
            // radioDem30PlsUnit_kWh
            // 
            resources.ApplyResources(this.radioDem30PlsUnit_kWh, "radioDem30PlsUnit_kWh");
            this.radioDem30PlsUnit_kWh.Name = "radioDem30PlsUnit_kWh";
            this.radioDem30PlsUnit_kWh.TabStop = true;
            this.radioDem30PlsUnit_kWh.UseVisualStyleBackColor = true;
            this.radioDem30PlsUnit_kWh.CheckedChanged += new System.EventHandler(this.radioDem30PlsUnit_CheckedChanged);
            // 
            // gbDemand30Input
            // 
            this.gbDemand30Input.Controls.Add(this.radioDem30Input_Pulse);
            this.gbDemand30Input.Controls.Add(this.radioDem30Input_CT);
            resources.ApplyResources(this.gbDemand30Input, "gbDemand30Input");
            this.gbDemand30Input.Name = "gbDemand30Input";
            this.gbDemand30Input.TabStop = false;
            // 
            // radioDem30Input_Pulse
            // 
            resources.ApplyResources(this.radioDem30Input_Pulse, "radioDem30Input_Pulse");
            this.radioDem30Input_Pulse.Name = "radioDem30Input_Pulse";
            this.radioDem30Input_Pulse.UseVisualStyleBackColor = true;
            this.radioDem30Input_Pulse.CheckedChanged += new System.EventHandler(this.radioDem30Input_CheckedChanged);
            // 
            // radioDem30Input_CT
            // 
            resources.ApplyResources(this.radioDem30Input_CT, "radioDem30Input_CT");
            this.radioDem30Input_CT.Name = "radioDem30Input_CT";
            this.radioDem30Input_CT.TabStop = true;
            this.radioDem30Input_CT.UseVisualStyleBackColor = true;
            this.radioDem30Input_CT.CheckedChanged += new System.EventHandler(this.radioDem30Input_CheckedChanged);
            // 
            // gbDemand30Method
            // 
            this.gbDemand30Method.Controls.Add(this.radioDem30Method_Average);
            this.gbDemand30Method.Controls.Add(this.radioDem30Method_Addition);
            resources.ApplyResources(this.gbDemand30Method, "gbDemand30Method");
            this.gbDemand30Method.Name = "gbDemand30Method";
            this.gbDemand30Method.TabStop = false;
            // 
            // radioDem30Method_Average
            // 
            resources.ApplyResources(this.radioDem30Method_Average, "radioDem30Method_Average");
            this.radioDem30Method_Average.Name = "radioDem30Method_Average";
            this.radioDem30Method_Average.UseVisualStyleBackColor = true;
            this.radioDem30Method_Average.CheckedChanged += new System.EventHandler(this.radioDem30Method_CheckedChanged);
            // 
            // radioDem30Method_Addition
            // 
            resources.ApplyResources(this.radioDem30Method_Addition, "radioDem30Method_Addition");
            this.radioDem30Method_Addition.Name = "radioDem30Method_Addition";
            this.radioDem30Method_Addition.TabStop = true;
            this.radioDem30Method_Addition.UseVisualStyleBackColor = true;
            this.radioDem30Method_Addition.CheckedChanged += new System.EventHandler(this.radioDem30Method_CheckedChanged);
            // 
            // gbDemandInt2
            // 
            this.gbDemandInt2.Controls.Add(this.label30);
            this.gbDemandInt2.Controls.Add(this.numDemandInt2);
            resources.ApplyResources(this.gbDemandInt2, "gbDemandInt2");
            this.gbDemandInt2.Name = "gbDemandInt2";
            this.gbDemandInt2.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // numDemandInt2
            // 
            resources.ApplyResources(this.numDemandInt2, "numDemandInt2");
            this.numDemandInt2.Maximum = new decimal(new int[] {
            61,
            0,
            0,
            0});
            this.numDemandInt2.Name = "numDemandInt2";
            this.numDemandInt2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDemandInt2.ValueChanged += new System.EventHandler(this.numDemandInt2_ValueChanged);
            this.numDemandInt2.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbDemandInt1
            // 
            this.gbDemandInt1.Controls.Add(this.label28);
            this.gbDemandInt1.Controls.Add(this.numDemandInt1);
            resources.ApplyResources(this.gbDemandInt1, "gbDemandInt1");
            this.gbDemandInt1.Name = "gbDemandInt1";
            this.gbDemandInt1.TabStop = false;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // numDemandInt1
            // 
            resources.ApplyResources(this.numDemandInt1, "numDemandInt1");
            this.numDemandInt1.Maximum = new decimal(new int[] {
            61,
            0,
            0,
            0});
            this.numDemandInt1.Name = "numDemandInt1";
            this.numDemandInt1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDemandInt1.ValueChanged += new System.EventHandler(this.numDemandInt1_ValueChanged);
            this.numDemandInt1.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbCurDemandInt
            // 
            this.gbCurDemandInt.Controls.Add(this.label26);
            this.gbCurDemandInt.Controls.Add(this.numCurDemandInt);
            resources.ApplyResources(this.gbCurDemandInt, "gbCurDemandInt");
            this.gbCurDemandInt.Name = "gbCurDemandInt";
            this.gbCurDemandInt.TabStop = false;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // numCurDemandInt
            // 
            resources.ApplyResources(this.numCurDemandInt, "numCurDemandInt");
            this.numCurDemandInt.Maximum = new decimal(new int[] {
            61,
            0,
            0,
            0});
            this.numCurDemandInt.Name = "numCurDemandInt";
            this.numCurDemandInt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCurDemandInt.ValueChanged += new System.EventHandler(this.numCurDemandInt_ValueChanged);
            this.numCurDemandInt.Leave += new System.EventHandler(this.numItemValue_Leave);
            // 
            // gbDemandType
            // 
            this.gbDemandType.Controls.Add(this.radioDemandType30Min);
            this.gbDemandType.Controls.Add(this.radioDemandTypeFixed);
            this.gbDemandType.Controls.Add(this.radioDemandTypeSlide);
            this.gbDemandType.Controls.Add(this.radioDemandTypePeak);
            resources.ApplyResources(this.gbDemandType, "gbDemandType");
            this.gbDemandType.Name = "gbDemandType";
            this.gbDemandType.TabStop = false;
            // 
            // radioDemandType30Min
            // 
            resources.ApplyResources(this.radioDemandType30Min, "radioDemandType30Min");
            this.radioDemandType30Min.Name = "radioDemandType30Min";
            this.radioDemandType30Min.UseVisualStyleBackColor = true;
            this.radioDemandType30Min.CheckedChanged += new System.EventHandler(this.DemandType_CheckedChanged);
            // 
            // radioDemandTypeFixed
            // 
            resources.ApplyResources(this.radioDemandTypeFixed, "radioDemandTypeFixed");
            this.radioDemandTypeFixed.Name = "radioDemandTypeFixed";
            this.radioDemandTypeFixed.UseVisualStyleBackColor = true;
            this.radioDemandTypeFixed.CheckedChanged += new System.EventHandler(this.DemandType_CheckedChanged);
            // 
            // radioDemandTypeSlide
            // 
            resources.ApplyResources(this.radioDemandTypeSlide, "radioDemandTypeSlide");
            this.radioDemandTypeSlide.Name = "radioDemandTypeSlide";
            this.radioDemandTypeSlide.UseVisualStyleBackColor = true;
            this.radioDemandTypeSlide.CheckedChanged += new System.EventHandler(this.DemandType_CheckedChanged);
            // 
            // radioDemandTypePeak
            // 
            resources.ApplyResources(this.radioDemandTypePeak, "radioDemandTypePeak");
            this.radioDemandTypePeak.Checked = true;
            this.radioDemandTypePeak.Name = "radioDemandTypePeak";
            this.radioDemandTypePeak.TabStop = true;
            this.radioDemandTypePeak.UseVisualStyleBackColor = true;
            this.radioDemandTypePeak.CheckedChanged += new System.EventHandler(this.DemandType_CheckedChanged);
            // 
            // tabPageCOM
            // 
            this.tabPageCOM.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCOM.Controls.Add(this.gbComStopbit);
            this.tabPageCOM.Controls.Add(this.gbComFormat);
            this.tabPageCOM.Controls.Add(this.gbComSpeed);
            this.tabPageCOM.Controls.Add(this.gbResponseTime);
            resources.ApplyResources(this.tabPageCOM, "tabPageCOM");
            this.tabPageCOM.Name = "tabPageCOM";
            // 
            // gbComStopbit
            // 
            this.gbComStopbit.Controls.Add(this.radioComStop_2bit);
            this.gbComStopbit.Controls.Add(this.radioComStop_1bit);
            resources.ApplyResources(this.gbComStopbit, "gbComStopbit");
            this.gbComStopbit.Name = "gbComStopbit";
            this.gbComStopbit.TabStop = false;
            // 
            // radioComStop_2bit
            // 
            resources.ApplyResources(this.radioComStop_2bit, "radioComStop_2bit");
            this.radioComStop_2bit.Name = "radioComStop_2bit";
            this.radioComStop_2bit.UseVisualStyleBackColor = true;
            this.radioComStop_2bit.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComStop_1bit
            // 
            resources.ApplyResources(this.radioComStop_1bit, "radioComStop_1bit");
            this.radioComStop_1bit.Checked = true;
            this.radioComStop_1bit.Name = "radioComStop_1bit";
            this.radioComStop_1bit.TabStop = true;
            this.radioComStop_1bit.UseVisualStyleBackColor = true;
            this.radioComStop_1bit.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // gbComFormat
            // 
            this.gbComFormat.Controls.Add(this.radioComFormat_8E);
            this.gbComFormat.Controls.Add(this.radioComFormat_8N);
            this.gbComFormat.Controls.Add(this.radioComFormat_8O);
            resources.ApplyResources(this.gbComFormat, "gbComFormat");
            this.gbComFormat.Name = "gbComFormat";
            this.gbComFormat.TabStop = false;
            // 
            // radioComFormat_8E
            // 
            resources.ApplyResources(this.radioComFormat_8E, "radioComFormat_8E");
            this.radioComFormat_8E.Name = "radioComFormat_8E";
            this.radioComFormat_8E.UseVisualStyleBackColor = true;
            this.radioComFormat_8E.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComFormat_8N
            // 
            resources.ApplyResources(this.radioComFormat_8N, "radioComFormat_8N");
            this.radioComFormat_8N.Name = "radioComFormat_8N";
            this.radioComFormat_8N.UseVisualStyleBackColor = true;
            this.radioComFormat_8N.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComFormat_8O
            // 
            resources.ApplyResources(this.radioComFormat_8O, "radioComFormat_8O");
            this.radioComFormat_8O.Checked = true;
            this.radioComFormat_8O.Name = "radioComFormat_8O";
            this.radioComFormat_8O.TabStop = true;
            this.radioComFormat_8O.UseVisualStyleBackColor = true;
            this.radioComFormat_8O.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // gbComSpeed
            // 
            this.gbComSpeed.Controls.Add(this.radioComSpeed_38400);
            this.gbComSpeed.Controls.Add(this.radioComSpeed_4800);
            this.gbComSpeed.Controls.Add(this.radioComSpeed_19200);
            this.gbComSpeed.Controls.Add(this.radioComSpeed_9600);
            this.gbComSpeed.Controls.Add(this.radioComSpeed_2400);
            this.gbComSpeed.Controls.Add(this.radioComSpeed_1200);
            resources.ApplyResources(this.gbComSpeed, "gbComSpeed");
            this.gbComSpeed.Name = "gbComSpeed";
            this.gbComSpeed.TabStop = false;
            // 
            // radioComSpeed_38400
            // 
            resources.ApplyResources(this.radioComSpeed_38400, "radioComSpeed_38400");
            this.radioComSpeed_38400.Name = "radioComSpeed_38400";
            this.radioComSpeed_38400.UseVisualStyleBackColor = true;
            this.radioComSpeed_38400.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComSpeed_4800
            // 
            resources.ApplyResources(this.radioComSpeed_4800, "radioComSpeed_4800");
            this.radioComSpeed_4800.Name = "radioComSpeed_4800";
            this.radioComSpeed_4800.UseVisualStyleBackColor = true;
            this.radioComSpeed_4800.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComSpeed_19200
            // 
            resources.ApplyResources(this.radioComSpeed_19200, "radioComSpeed_19200");
            this.radioComSpeed_19200.Name = "radioComSpeed_19200";
            this.radioComSpeed_19200.UseVisualStyleBackColor = true;
            this.radioComSpeed_19200.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComSpeed_9600
            // 
            resources.ApplyResources(this.radioComSpeed_9600, "radioComSpeed_9600");
            this.radioComSpeed_9600.Name = "radioComSpeed_9600";
            this.radioComSpeed_9600.UseVisualStyleBackColor = true;
            this.radioComSpeed_9600.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComSpeed_2400
            // 
            resources.ApplyResources(this.radioComSpeed_2400, "radioComSpeed_2400");
            this.radioComSpeed_2400.Name = "radioComSpeed_2400";
            this.radioComSpeed_2400.UseVisualStyleBackColor = true;
            this.radioComSpeed_2400.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // radioComSpeed_1200
            // 
            resources.ApplyResources(this.radioComSpeed_1200, "radioComSpeed_1200");
            this.radioComSpeed_1200.Checked = true;
            this.radioComSpeed_1200.Name = "radioComSpeed_1200";
            this.radioComSpeed_1200.TabStop = true;
            this.radioComSpeed_1200.UseVisualStyleBackColor = true;
            this.radioComSpeed_1200.CheckedChanged += new System.EventHandler(this.ComSetting_CheckedChanged);
            // 
            // tabPageOPT
            // 
            this.tabPageOPT.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOPT.Controls.Add(this.gbAutoOff);
            this.tabPageOPT.Controls.Add(this.gbLuminance);
            this.tabPageOPT.Controls.Add(this.gbTempCorrection);
            this.tabPageOPT.Controls.Add(this.gbDisplayCycle);
            this.tabPageOPT.Controls.Add(this.gbAutoDispStart);
            resources.ApplyResources(this.tabPageOPT, "tabPageOPT");
            this.tabPageOPT.Name = "tabPageOPT";
            // 
            // tabPageCAL
            // 
            this.tabPageCAL.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCAL.Controls.Add(this.btnClockWrite);
            this.tabPageCAL.Controls.Add(this.btnClockRead);
            this.tabPageCAL.Controls.Add(this.gbCalendar);
            resources.ApplyResources(this.tabPageCAL, "tabPageCAL");
            this.tabPageCAL.Name = "tabPageCAL";
            // 
            // btnClockWrite
            // 
            resources.ApplyResources(this.btnClockWrite, "btnClockWrite");
            this.btnClockWrite.Name = "btnClockWrite";
            this.btnClockWrite.UseVisualStyleBackColor = true;
            this.btnClockWrite.Click += new System.EventHandler(this.btnClockWrite_Click);
            // 
            // btnClockRead
            // 
            resources.ApplyResources(this.btnClockRead, "btnClockRead");
            this.btnClockRead.Name = "btnClockRead";
            this.btnClockRead.UseVisualStyleBackColor = true;
            this.btnClockRead.Click += new System.EventHandler(this.btnClockRead_Click);
            // 
            // gbCalendar
            // 
            this.gbCalendar.Controls.Add(this.label45);
            this.gbCalendar.Controls.Add(this.label44);
            this.gbCalendar.Controls.Add(this.timePicker);
            this.gbCalendar.Controls.Add(this.datePicker);
            resources.ApplyResources(this.gbCalendar, "gbCalendar");
            this.gbCalendar.Name = "gbCalendar";
            this.gbCalendar.TabStop = false;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // timePicker
            // 
            resources.ApplyResources(this.timePicker, "timePicker");
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Value = new System.DateTime(2013, 9, 30, 23, 45, 59, 0);
            // 
            // datePicker
            // 
            resources.ApplyResources(this.datePicker, "datePicker");
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datePicker.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.datePicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.datePicker.Name = "datePicker";
            this.datePicker.ShowUpDown = true;
            // 
            // tabPageMan
            // 
            this.tabPageMan.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMan.Controls.Add(this.panelDesignateTitle);
            this.tabPageMan.Controls.Add(this.btnAllDisplay);
            this.tabPageMan.Controls.Add(this.panelDesignate);
            this.tabPageMan.Controls.Add(this.btnItem1Read);
            this.tabPageMan.Controls.Add(this.btnItem1Write);
            resources.ApplyResources(this.tabPageMan, "tabPageMan");
            this.tabPageMan.Name = "tabPageMan";
            // 
            // panelDesignateTitle
            // 
            this.panelDesignateTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDesignateTitle.Controls.Add(this.lbDecHex);
            this.panelDesignateTitle.Controls.Add(this.label24);
            this.panelDesignateTitle.Controls.Add(this.label22);
            this.panelDesignateTitle.Controls.Add(this.label4);
            this.panelDesignateTitle.Controls.Add(this.label2);
            this.panelDesignateTitle.Controls.Add(this.lbProtocol);
            this.panelDesignateTitle.Controls.Add(this.label5);
            this.panelDesignateTitle.Controls.Add(this.label1);
            this.panelDesignateTitle.Controls.Add(this.lbDTrange);
            this.panelDesignateTitle.Controls.Add(this.label3);
            this.panelDesignateTitle.ForeColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelDesignateTitle, "panelDesignateTitle");
            this.panelDesignateTitle.Name = "panelDesignateTitle";
            // 
            // lbDecHex
            // 
            resources.ApplyResources(this.lbDecHex, "lbDecHex");
            this.lbDecHex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDecHex.Name = "lbDecHex";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label24.Name = "label24";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label22.Name = "label22";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // lbProtocol
            // 
            resources.ApplyResources(this.lbProtocol, "lbProtocol");
            this.lbProtocol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbProtocol.Name = "lbProtocol";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // lbDTrange
            // 
            resources.ApplyResources(this.lbDTrange, "lbDTrange");
            this.lbDTrange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDTrange.Name = "lbDTrange";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // btnAllDisplay
            // 
            resources.ApplyResources(this.btnAllDisplay, "btnAllDisplay");
            this.btnAllDisplay.Name = "btnAllDisplay";
            this.btnAllDisplay.UseVisualStyleBackColor = true;
            this.btnAllDisplay.Click += new System.EventHandler(this.btnAllDisplay_Click);
            // 
            // panelDesignate
            // 
            resources.ApplyResources(this.panelDesignate, "panelDesignate");
            this.panelDesignate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDesignate.Controls.Add(this.lbBottomAnchor);
            this.panelDesignate.Controls.Add(this.chkDTNo2);
            this.panelDesignate.Controls.Add(this.btnDTHelp1);
            this.panelDesignate.Controls.Add(this.comboDTWelknown1);
            this.panelDesignate.Controls.Add(this.numDTvalue1);
            this.panelDesignate.Controls.Add(this.numDTaddr1);
            this.panelDesignate.Controls.Add(this.cbDTtype1);
            this.panelDesignate.Controls.Add(this.chkDTNo1);
            this.panelDesignate.ForeColor = System.Drawing.Color.Transparent;
            this.panelDesignate.Name = "panelDesignate";
            this.panelDesignate.TabStop = true;
            this.panelDesignate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelDesignate_MouseClick);
            // 
            // lbBottomAnchor
            // 
            resources.ApplyResources(this.lbBottomAnchor, "lbBottomAnchor");
            this.lbBottomAnchor.BackColor = System.Drawing.Color.Transparent;
            this.lbBottomAnchor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbBottomAnchor.Name = "lbBottomAnchor";
            // 
            // chkDTNo2
            // 
            resources.ApplyResources(this.chkDTNo2, "chkDTNo2");
            this.chkDTNo2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDTNo2.Name = "chkDTNo2";
            this.chkDTNo2.UseVisualStyleBackColor = true;
            // 
            // btnDTHelp1
            // 
            this.btnDTHelp1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnDTHelp1, "btnDTHelp1");
            this.btnDTHelp1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnDTHelp1.FlatAppearance.BorderSize = 0;
            this.btnDTHelp1.Name = "btnDTHelp1";
            this.btnDTHelp1.UseVisualStyleBackColor = false;
            this.btnDTHelp1.Click += new System.EventHandler(this.btnDTHelp_Click);
            // 
            // comboDTWelknown1
            // 
            this.comboDTWelknown1.FormattingEnabled = true;
            resources.ApplyResources(this.comboDTWelknown1, "comboDTWelknown1");
            this.comboDTWelknown1.Name = "comboDTWelknown1";
            this.comboDTWelknown1.SelectedIndexChanged += new System.EventHandler(this.comboDTWelknown_SelectedIndexChanged);
            this.comboDTWelknown1.TextChanged += new System.EventHandler(this.comboDTWelknown_TextChanged);
            this.comboDTWelknown1.Enter += new System.EventHandler(this.comboManItem_Enter);
            // 
            // numDTvalue1
            // 
            resources.ApplyResources(this.numDTvalue1, "numDTvalue1");
            this.numDTvalue1.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.numDTvalue1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numDTvalue1.Name = "numDTvalue1";
            this.numDTvalue1.ValueChanged += new System.EventHandler(this.numManItem_ValueChanged);
            this.numDTvalue1.Enter += new System.EventHandler(this.numManItem_Enter);
            this.numDTvalue1.Leave += new System.EventHandler(this.numManItem_Leave);
            // 
            // numDTaddr1
            // 
            resources.ApplyResources(this.numDTaddr1, "numDTaddr1");
            this.numDTaddr1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numDTaddr1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numDTaddr1.Name = "numDTaddr1";
            this.numDTaddr1.ValueChanged += new System.EventHandler(this.numManItem_ValueChanged);
            this.numDTaddr1.Enter += new System.EventHandler(this.numManItem_Enter);
            this.numDTaddr1.Leave += new System.EventHandler(this.numManItem_Leave);
            // 
            // cbDTtype1
            // 
            this.cbDTtype1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDTtype1.FormattingEnabled = true;
            this.cbDTtype1.Items.AddRange(new object[] {
            resources.GetString("cbDTtype1.Items"),
            resources.GetString("cbDTtype1.Items1"),
            resources.GetString("cbDTtype1.Items2"),
            resources.GetString("cbDTtype1.Items3"),
            resources.GetString("cbDTtype1.Items4"),
            resources.GetString("cbDTtype1.Items5")});
            resources.ApplyResources(this.cbDTtype1, "cbDTtype1");
            this.cbDTtype1.Name = "cbDTtype1";
            this.cbDTtype1.SelectedValueChanged += new System.EventHandler(this.cbDTtype_SelectedValueChanged);
            this.cbDTtype1.Enter += new System.EventHandler(this.comboManItem_Enter);
            // 
            // chkDTNo1
            // 
            resources.ApplyResources(this.chkDTNo1, "chkDTNo1");
            this.chkDTNo1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDTNo1.Name = "chkDTNo1";
            this.chkDTNo1.UseVisualStyleBackColor = true;
            this.chkDTNo1.CheckedChanged += new System.EventHandler(this.chkDTNo_CheckedChanged);
            // 
            // btnItem1Read
            // 
            resources.ApplyResources(this.btnItem1Read, "btnItem1Read");
            this.btnItem1Read.Name = "btnItem1Read";
            this.btnItem1Read.UseVisualStyleBackColor = true;
            this.btnItem1Read.Click += new System.EventHandler(this.btnItem1Read_Click);
            // 
            // btnItem1Write
            // 
            resources.ApplyResources(this.btnItem1Write, "btnItem1Write");
            this.btnItem1Write.Name = "btnItem1Write";
            this.btnItem1Write.UseVisualStyleBackColor = true;
            this.btnItem1Write.Click += new System.EventHandler(this.btnItem1Write_Click);
            // 
            // lbFormAnchor
            // 
            this.lbFormAnchor.BackColor = System.Drawing.Color.Transparent;
            this.lbFormAnchor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbFormAnchor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lbFormAnchor, "lbFormAnchor");
            this.lbFormAnchor.Name = "lbFormAnchor";
            // 
            // frmKWParams
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.gbOperation);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lbFormAnchor);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmKWParams";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKWParams_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmKWParams_FormClosed);
            this.Load += new System.EventHandler(this.frmKWParams_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbResponseTime.ResumeLayout(false);
            this.gbResponseTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numResponseTime)).EndInit();
            this.gbOperation.ResumeLayout(false);
            this.gbOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStationApplyOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationReadOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStationRangeMin)).EndInit();
            this.gbCtType.ResumeLayout(false);
            this.gbCtType.PerformLayout();
            this.gbPrimaryCur5A.ResumeLayout(false);
            this.gbPrimaryCur5A.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPrimaryCur5A)).EndInit();
            this.gbVtRatio.ResumeLayout(false);
            this.gbVtRatio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVtRatio)).EndInit();
            this.gbTempCorrection.ResumeLayout(false);
            this.gbTempCorrection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTempCorrection)).EndInit();
            this.gbAutoOff.ResumeLayout(false);
            this.gbAutoOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoOff)).EndInit();
            this.gbConversionRatePlus.ResumeLayout(false);
            this.gbConversionRatePlus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlus)).EndInit();
            this.gbConversionRateMinus.ResumeLayout(false);
            this.gbConversionRateMinus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinus)).EndInit();
            this.gbAutoDispStart.ResumeLayout(false);
            this.gbAutoDispStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoDispStart)).EndInit();
            this.gbDisplayCycle.ResumeLayout(false);
            this.gbDisplayCycle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDisplayCycle)).EndInit();
            this.gbLuminance.ResumeLayout(false);
            this.gbLuminance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLuminance)).EndInit();
            this.gbPhaseWire.ResumeLayout(false);
            this.gbPhaseWire.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tabPagePOW1.ResumeLayout(false);
            this.tabPagePOW2.ResumeLayout(false);
            this.gbConversionRateMinusT4.ResumeLayout(false);
            this.gbConversionRateMinusT4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT4)).EndInit();
            this.gbConversionRateMinusT3.ResumeLayout(false);
            this.gbConversionRateMinusT3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT3)).EndInit();
            this.gbConversionRateMinusT2.ResumeLayout(false);
            this.gbConversionRateMinusT2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT2)).EndInit();
            this.gbConversionRateMinusT1.ResumeLayout(false);
            this.gbConversionRateMinusT1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRateMinusT1)).EndInit();
            this.gbConversionRatePlusT4.ResumeLayout(false);
            this.gbConversionRatePlusT4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT4)).EndInit();
            this.gbConversionRatePlusT3.ResumeLayout(false);
            this.gbConversionRatePlusT3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT3)).EndInit();
            this.gbConversionRatePlusT2.ResumeLayout(false);
            this.gbConversionRatePlusT2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT2)).EndInit();
            this.gbConversionRatePlusT1.ResumeLayout(false);
            this.gbConversionRatePlusT1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConversionRatePlusT1)).EndInit();
            this.tabPageDemand.ResumeLayout(false);
            this.gbDemand30PlsRate.ResumeLayout(false);
            this.gbDemand30PlsRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDem30PlsRate)).EndInit();
            this.gbDemand30PlsFact.ResumeLayout(false);
            this.gbDemand30PlsFact.PerformLayout();
            this.gbDemand30PlsType.ResumeLayout(false);
            this.gbDemand30PlsType.PerformLayout();
            this.gbDemand30Input.ResumeLayout(false);
            this.gbDemand30Input.PerformLayout();
            this.gbDemand30Method.ResumeLayout(false);
            this.gbDemand30Method.PerformLayout();
            this.gbDemandInt2.ResumeLayout(false);
            this.gbDemandInt2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDemandInt2)).EndInit();
            this.gbDemandInt1.ResumeLayout(false);
            this.gbDemandInt1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDemandInt1)).EndInit();
            this.gbCurDemandInt.ResumeLayout(false);
            this.gbCurDemandInt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurDemandInt)).EndInit();
            this.gbDemandType.ResumeLayout(false);
            this.gbDemandType.PerformLayout();
            this.tabPageCOM.ResumeLayout(false);
            this.gbComStopbit.ResumeLayout(false);
            this.gbComStopbit.PerformLayout();
            this.gbComFormat.ResumeLayout(false);
            this.gbComFormat.PerformLayout();
            this.gbComSpeed.ResumeLayout(false);
            this.gbComSpeed.PerformLayout();
            this.tabPageOPT.ResumeLayout(false);
            this.tabPageCAL.ResumeLayout(false);
            this.gbCalendar.ResumeLayout(false);
            this.gbCalendar.PerformLayout();
            this.tabPageMan.ResumeLayout(false);
            this.panelDesignateTitle.ResumeLayout(false);
            this.panelDesignateTitle.PerformLayout();
            this.panelDesignate.ResumeLayout(false);
            this.panelDesignate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDTvalue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDTaddr1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
