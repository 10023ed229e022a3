/*
 * Dialog for the communication settings. The constructor copies NetworkSettings into the controls,
 * and choosing a network enables only that network's group box. OK writes every control back into
 * the same NetworkSettings object and saves the application settings. Cancel writes nothing.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace NorriDex
{
    // 通信設定ダイアログ（コントロールで編集し、OKで NetworkSettings に書き戻して保存）
    public class frmCommSetup : Form
    {
        private CAppSettings appSettings;

        public frmCommSetup(CAppSettings appSettings)
        {
            InitializeComponent();
            this.Font = AppConfig.AppFont;
            this.appSettings = appSettings;

            NetworkSettings n = appSettings.Network;
            string[] ports = SerialPort.GetPortNames();
            // The sorted list of detected ports is offered in both the COM and the USB port boxes,
            // which also accept typed names.
            Array.Sort(ports, new CComPortComp());
            cbComPort.Items.AddRange(ports);
            cbUsbPort.Items.AddRange(ports);

            // Setting this raises cbNetwork_SelectedIndexChanged, already attached by
            // InitializeComponent, so the matching group box is enabled from the start.
            cbNetwork.SelectedIndex = n.SelectID_get();
            cbComPort.Text = n.Com.PortName;
            cbBaudRate.SelectedIndex = n.Com.BaudRate_id_get();
            cbParity.SelectedIndex = (int)n.Com.Parity;
            // StopBits 1 or 2 maps to list index 0 or 1.
            cbStopBits.SelectedIndex = n.Com.StopBits - 1;
            byte[] ip = n.Tcp.IpAddr_get();
            for (int i = 0; i < 4; i++)
            {
                numIpAddr[i].Value = ip[i];
            }
            // numTcpPort allows 1 to 65535 and numTimeout 1 to 60000; assigning a Value outside a
            // control's range throws ArgumentOutOfRangeException.
            numTcpPort.Value = n.Tcp.RemotePort;
            cbProtocol.SelectedIndex = (int)n.Tcp.Protocol;
            cbUsbPort.Text = n.Usb.PortName;
            numRetry.Value = n.Retry;
            numTimeout.Value = n.Timeout;
        }

        /// <summary>
        /// The item order in these combos is used directly as indexes: network COM, TCP, USB;
        /// parity None, Odd, Even; protocol Modbus TCP, Modbus RTU.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbNetwork = new System.Windows.Forms.Label();
            this.cbNetwork = new System.Windows.Forms.ComboBox();
            this.gbCom = new System.Windows.Forms.GroupBox();
            this.lbComPort = new System.Windows.Forms.Label();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.lbBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.lbStopBits = new System.Windows.Forms.Label();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.gbTcp = new System.Windows.Forms.GroupBox();
            this.lbIpAddr = new System.Windows.Forms.Label();
            this.numIpAddr = new System.Windows.Forms.NumericUpDown[4];
            this.lbTcpPort = new System.Windows.Forms.Label();
            this.numTcpPort = new System.Windows.Forms.NumericUpDown();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.cbProtocol = new System.Windows.Forms.ComboBox();
            this.gbUsb = new System.Windows.Forms.GroupBox();
            this.lbUsbPort = new System.Windows.Forms.Label();
            this.cbUsbPort = new System.Windows.Forms.ComboBox();
            this.lbRetry = new System.Windows.Forms.Label();
            this.numRetry = new System.Windows.Forms.NumericUpDown();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.numTimeout = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbCom.SuspendLayout();
            this.gbTcp.SuspendLayout();
            this.gbUsb.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNetwork
            // 
            this.lbNetwork.AutoSize = true;
            this.lbNetwork.Location = new System.Drawing.Point(22, 15);
            this.lbNetwork.Name = "lbNetwork";
            this.lbNetwork.Text = "Network";
            // 
            // cbNetwork
            // 
            this.cbNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNetwork.Items.AddRange(new object[] { "COM", "TCP", "USB" });
            this.cbNetwork.Location = new System.Drawing.Point(112, 12);
            this.cbNetwork.Name = "cbNetwork";
            this.cbNetwork.Size = new System.Drawing.Size(110, 21);
            this.cbNetwork.TabIndex = 0;
            this.cbNetwork.SelectedIndexChanged += new System.EventHandler(this.cbNetwork_SelectedIndexChanged);
            // 
            // gbCom
            // 
            this.gbCom.Controls.Add(this.lbComPort);
            this.gbCom.Controls.Add(this.cbComPort);
            this.gbCom.Controls.Add(this.lbBaudRate);
            this.gbCom.Controls.Add(this.cbBaudRate);
            this.gbCom.Controls.Add(this.lbParity);
            this.gbCom.Controls.Add(this.cbParity);
            this.gbCom.Controls.Add(this.lbStopBits);
            this.gbCom.Controls.Add(this.cbStopBits);
            this.gbCom.Location = new System.Drawing.Point(12, 44);
            this.gbCom.Name = "gbCom";
            this.gbCom.Size = new System.Drawing.Size(428, 84);
            this.gbCom.TabIndex = 1;
            this.gbCom.Text = "COM";
            // 
            // lbComPort
            // 
            this.lbComPort.AutoSize = true;
            this.lbComPort.Location = new System.Drawing.Point(10, 24);
            this.lbComPort.Name = "lbComPort";
            this.lbComPort.Text = "Port";
            // 
            // cbComPort
            // 
            this.cbComPort.Location = new System.Drawing.Point(100, 20);
            this.cbComPort.Name = "cbComPort";
            this.cbComPort.Size = new System.Drawing.Size(110, 21);
            this.cbComPort.TabIndex = 0;
            // 
            // lbBaudRate
            // 
            this.lbBaudRate.AutoSize = true;
            this.lbBaudRate.Location = new System.Drawing.Point(10, 52);
            this.lbBaudRate.Name = "lbBaudRate";
            this.lbBaudRate.Text = "Baud rate";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400" });
            this.cbBaudRate.Location = new System.Drawing.Point(100, 48);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(110, 21);
            this.cbBaudRate.TabIndex = 1;
            // 
            // lbParity
            // 
            this.lbParity.AutoSize = true;
            this.lbParity.Location = new System.Drawing.Point(220, 24);
            this.lbParity.Name = "lbParity";
            this.lbParity.Text = "Parity";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.Items.AddRange(new object[] { "None", "Odd", "Even" });
            this.cbParity.Location = new System.Drawing.Point(300, 20);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(116, 21);
            this.cbParity.TabIndex = 2;
            // 
            // lbStopBits
            // 
            this.lbStopBits.AutoSize = true;
            this.lbStopBits.Location = new System.Drawing.Point(220, 52);
            this.lbStopBits.Name = "lbStopBits";
            this.lbStopBits.Text = "Stop bits";
            // 
            // cbStopBits
            // 
            this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBits.Items.AddRange(new object[] { "1", "2" });
            this.cbStopBits.Location = new System.Drawing.Point(300, 48);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(116, 21);
            this.cbStopBits.TabIndex = 3;
            // 
            // gbTcp
            // 
            this.gbTcp.Controls.Add(this.lbIpAddr);
            this.gbTcp.Controls.Add(this.lbTcpPort);
            this.gbTcp.Controls.Add(this.numTcpPort);
            this.gbTcp.Controls.Add(this.lbProtocol);
            this.gbTcp.Controls.Add(this.cbProtocol);
            this.gbTcp.Location = new System.Drawing.Point(12, 136);
            this.gbTcp.Name = "gbTcp";
            this.gbTcp.Size = new System.Drawing.Size(428, 84);
            this.gbTcp.TabIndex = 2;
            this.gbTcp.Text = "TCP";
            // 
            // lbIpAddr
            // 
            this.lbIpAddr.AutoSize = true;
            this.lbIpAddr.Location = new System.Drawing.Point(10, 24);
            this.lbIpAddr.Name = "lbIpAddr";
            this.lbIpAddr.Text = "IP address";
            // 
            // numIpAddr
            // 
            for (int i = 0; i < 4; i++)
            {
                this.numIpAddr[i] = new System.Windows.Forms.NumericUpDown();
                this.numIpAddr[i].Location = new System.Drawing.Point(100 + i * 58, 20);
                this.numIpAddr[i].Maximum = 255;
                this.numIpAddr[i].Name = "numIpAddr" + (i + 1);
                this.numIpAddr[i].Size = new System.Drawing.Size(52, 20);
                this.numIpAddr[i].TabIndex = i;
                this.gbTcp.Controls.Add(this.numIpAddr[i]);
            }
            // 
            // lbTcpPort
            // 
            this.lbTcpPort.AutoSize = true;
            this.lbTcpPort.Location = new System.Drawing.Point(10, 52);
            this.lbTcpPort.Name = "lbTcpPort";
            this.lbTcpPort.Text = "Port";
            // 
            // numTcpPort
            // 
            this.numTcpPort.Location = new System.Drawing.Point(100, 48);
            this.numTcpPort.Maximum = 65535;
            this.numTcpPort.Minimum = 1;
            this.numTcpPort.Name = "numTcpPort";
            this.numTcpPort.Size = new System.Drawing.Size(110, 20);
            this.numTcpPort.TabIndex = 4;
            // 
            // lbProtocol
            // 
            this.lbProtocol.AutoSize = true;
            this.lbProtocol.Location = new System.Drawing.Point(220, 52);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Text = "Protocol";
            // 
            // cbProtocol
            // 
            this.cbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProtocol.Items.AddRange(new object[] { "Modbus TCP", "Modbus RTU" });
            this.cbProtocol.Location = new System.Drawing.Point(300, 48);
            this.cbProtocol.Name = "cbProtocol";
            this.cbProtocol.Size = new System.Drawing.Size(116, 21);
            this.cbProtocol.TabIndex = 5;
            // 
            // gbUsb
            // 
            this.gbUsb.Controls.Add(this.lbUsbPort);
            this.gbUsb.Controls.Add(this.cbUsbPort);
            this.gbUsb.Location = new System.Drawing.Point(12, 228);
            this.gbUsb.Name = "gbUsb";
            this.gbUsb.Size = new System.Drawing.Size(428, 56);
            this.gbUsb.TabIndex = 3;
            this.gbUsb.Text = "USB";
            // 
            // lbUsbPort
            // 
            this.lbUsbPort.AutoSize = true;
            this.lbUsbPort.Location = new System.Drawing.Point(10, 24);
            this.lbUsbPort.Name = "lbUsbPort";
            this.lbUsbPort.Text = "Port";
            // 
            // cbUsbPort
            // 
            this.cbUsbPort.Location = new System.Drawing.Point(100, 20);
            this.cbUsbPort.Name = "cbUsbPort";
            this.cbUsbPort.Size = new System.Drawing.Size(110, 21);
            this.cbUsbPort.TabIndex = 0;
            // 
            // lbRetry
            // 
            this.lbRetry.AutoSize = true;
            this.lbRetry.Location = new System.Drawing.Point(22, 298);
            this.lbRetry.Name = "lbRetry";
            this.lbRetry.Text = "Retry";
            // 
            // numRetry
            // 
            this.numRetry.Location = new System.Drawing.Point(112, 294);
            this.numRetry.Maximum = 10;
            this.numRetry.Name = "numRetry";
            this.numRetry.Size = new System.Drawing.Size(60, 20);
            this.numRetry.TabIndex = 4;
            // 
            // lbTimeout
            // 
            this.lbTimeout.AutoSize = true;
            this.lbTimeout.Location = new System.Drawing.Point(232, 298);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Text = "Timeout (ms)";
            // 
            // numTimeout
            // 
            this.numTimeout.Location = new System.Drawing.Point(340, 294);
            this.numTimeout.Maximum = 60000;
            this.numTimeout.Minimum = 1;
            this.numTimeout.Name = "numTimeout";
            this.numTimeout.Size = new System.Drawing.Size(100, 20);
            this.numTimeout.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(252, 330);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCommSetup
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(452, 368);
            this.Controls.Add(this.lbNetwork);
            this.Controls.Add(this.cbNetwork);
            this.Controls.Add(this.gbCom);
            this.Controls.Add(this.gbTcp);
            this.Controls.Add(this.gbUsb);
            this.Controls.Add(this.lbRetry);
            this.Controls.Add(this.numRetry);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.numTimeout);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCommSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication setup";
            this.gbCom.ResumeLayout(false);
            this.gbCom.PerformLayout();
            this.gbTcp.ResumeLayout(false);
            this.gbTcp.PerformLayout();
            this.gbUsb.ResumeLayout(false);
            this.gbUsb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // 選択したネットワークの項目だけ入力可
        private void cbNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            gbCom.Enabled = cbNetwork.SelectedIndex == 0;
            gbTcp.Enabled = cbNetwork.SelectedIndex == 1;
            gbUsb.Enabled = cbNetwork.SelectedIndex == 2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Values are written in place into appSettings.Network, so every holder of that object
            // sees them; the button's DialogResult then closes the form.
            NetworkSettings n = appSettings.Network;
            n.SelectID_set(cbNetwork.SelectedIndex);
            n.Com.PortName = cbComPort.Text;
            n.Com.BaudRate_id_set(cbBaudRate.SelectedIndex);
            n.Com.Parity = (ComSettings.ComParity)cbParity.SelectedIndex;
            // Reverses the constructor's StopBits - 1 mapping.
            n.Com.StopBits = cbStopBits.SelectedIndex + 1;
            byte[] ip = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                // Each box is limited to 0 to 255, so the byte cast keeps the octet as shown.
                ip[i] = (byte)numIpAddr[i].Value;
            }
            n.Tcp.IpAddr_set(ip);
            n.Tcp.RemotePort = (int)numTcpPort.Value;
            n.Tcp.Protocol = (TcpSettings.ModbusProtocol)cbProtocol.SelectedIndex;
            n.Usb.PortName = cbUsbPort.Text;
            n.Retry = (int)numRetry.Value;
            n.Timeout = (int)numTimeout.Value;
            // Saves on each OK, in addition to the save at program exit.
            appSettings.Save();
        }

        private System.Windows.Forms.Label lbNetwork;
        private System.Windows.Forms.ComboBox cbNetwork;
        private System.Windows.Forms.GroupBox gbCom;
        private System.Windows.Forms.Label lbComPort;
        private System.Windows.Forms.ComboBox cbComPort;
        private System.Windows.Forms.Label lbBaudRate;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.Label lbStopBits;
        private System.Windows.Forms.ComboBox cbStopBits;
        private System.Windows.Forms.GroupBox gbTcp;
        private System.Windows.Forms.Label lbIpAddr;
        private System.Windows.Forms.NumericUpDown[] numIpAddr;
        private System.Windows.Forms.Label lbTcpPort;
        private System.Windows.Forms.NumericUpDown numTcpPort;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.ComboBox cbProtocol;
        private System.Windows.Forms.GroupBox gbUsb;
        private System.Windows.Forms.Label lbUsbPort;
        private System.Windows.Forms.ComboBox cbUsbPort;
        private System.Windows.Forms.Label lbRetry;
        private System.Windows.Forms.NumericUpDown numRetry;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.NumericUpDown numTimeout;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
