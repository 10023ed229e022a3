/*
 * Carries Modbus RTU frames over a serial port. Frame contents come from MCModbus; createPacket
 * appends a CRC-16, and disasmPacket checks and strips it before handing the rest back. Send waits
 * for a silent gap of 3.5 character times before writing. Recv reads byte by byte and asks
 * IsEndOfPacket, which judges by the function code, whether the reply is complete. bRtuRunning,
 * set by Open and cleared by Close, gates Send.
 */
using System;
using System.IO.Ports;
using System.Runtime.ExceptionServices;
using System.Threading;


namespace NorriDex {
    /// <summary>
    /// Modbus-RTUプロトコルでシリアル通信機器にアクセスする
    /// </summary>
    public class MCModbusRtu : MCModbus {
	#region Constants
	/// <summary>
	/// Reply lengths including the 2-byte CRC. A read reply is unit, function and byte count plus
	/// data and CRC (5 + byte count). Write replies echo unit, function, address and value or count
	/// (8). An exception reply is unit, function, code and CRC (5).
	/// </summary>
	public const int RespLen0x03 = 5;
	public const int RespLen0x06 = 8;
	public const int RespLen0x10 = 8;
	public const int RespLen_Err = 5;
	/// <summary>
	/// Lower bound, in seconds, for the gap Recv allows between bytes of one reply.
	/// </summary>
	public const double minModbusInterval = 0.03; // sec
	#endregion

        protected bool bRtuRunning;

        public string PortName;
        public ComSettings ComSettings;
	/// <summary>
	/// COMポート
	/// </summary>
	protected SerialPort comPort;

	#region コンストラクタ

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="netSettings">ネットワーク設定情報</param>
	public MCModbusRtu(NetworkSettings netSettings)
          : base(netSettings)
        {
	  ComSettings = netSettings.Com;
	  comPort = new SerialPort();
        }
	
	public MCModbusRtu()
	{
	  ComSettings = null;
	  comPort = null;
	}

	private void ReleaseResources() {

	  Close();
	  try {
		if (comPort != null) {
		  comPort.Dispose();
		}
	  }
	  catch (Exception) {
	  }
	  finally {
	    comPort = null;
	    ComSettings = null;
	  }
	}
	
        #endregion
        #region MCComm の実装

        /// <summary>
        /// Shared by every instance: milliseconds postInterval sleeps after each reply.
        /// </summary>
        public static int timeInterval = 20;	// ms

	protected override void postInterval() {
	    Thread.Sleep(MCModbusRtu.timeInterval);
	}	
	
	protected override void broadcastInterval() {
	  Thread.Sleep(ComSettings.broadcastInterval);
	}

	protected override void DiscardInBuffer() {
		try {
			comPort.DiscardInBuffer();
		}
		catch (Exception) {
		}
	}

	protected override bool Send(byte[] sendBuffer) {

	    if (bRtuRunning) {
	      //MCModbusRtu #SEND_INTERVAL, 1ByteTransTimeを3.5倍の値の切り上げ分
	      double T = ((double)1 / comPort.BaudRate) * 11 * 3.5;
	      Thread.Sleep((int)Math.Ceiling(T * 1000));
	      DiscardInBuffer();
	      try {
		comPort.WriteTimeout = m_timeout_ms;
		comPort.Write(sendBuffer, 0, sendBuffer.GetLength(0));
	      }
	      catch (Exception e) {
		SendErrorMsgBox("STR_FAIL_SEND_MODBUSRTU", e.Message);
		return false;
	      }
	      return true;
	    }
	    return false;
	}

	protected override byte[] Recv(int maxBytes) {
	  int nRcvBytes = 0;
	  byte[] recvBuffer = new byte[LEN_RCVBUFF];

	  //MCModbusRtu #SEND_INTERVAL, 1ByteTransTimeを3.5倍の値の切り上げ分
	  double T = ((double)1 / comPort.BaudRate) * 11 * 3.5;

	  //MCModbusRtu #SEND_INTERVAL
	  double timeout = Math.Max(T * 20, minModbusInterval);

	  try {
		// The first byte may take the full m_timeout_ms; later bytes only get the short gap, so a
		// pause inside a reply ends it.
		comPort.ReadTimeout = m_timeout_ms;
		recvBuffer[0] = (byte)comPort.ReadByte();
		nRcvBytes = 1;
		while (nRcvBytes < recvBuffer.GetLength(0)) {

		  comPort.ReadTimeout = (int)Math.Ceiling(timeout * 1000);
		  recvBuffer[nRcvBytes] = (byte)comPort.ReadByte();
		  nRcvBytes++;
		  if (IsEndOfPacket(recvBuffer, nRcvBytes)) {

		    // After a complete reply, one 3.5-character gap is waited out before returning.
		    Thread.Sleep((int)Math.Ceiling(T*1000));
		    break;
		  }
		}
	  }
	  catch (TimeoutException) {
	  }

	  // A timeout keeps the bytes received; null only when nothing came.
	  if (nRcvBytes == 0) {
		return null;
	  }

	  Array.Resize(ref recvBuffer, nRcvBytes);
	  return recvBuffer;

	}

	#endregion
	#region MCModbus の実装	

	protected override byte[] createPacket(byte unitAddr, byte function, int regAddr, int numRegs, short[] regValues) {
	  int nLength;
	  byte[] bytePacket;
	  byte[] commonPacket = base.createPacket(unitAddr,function,regAddr,numRegs,regValues);
	  nLength = commonPacket.GetLength(0);
	  bytePacket = new byte[nLength + 2];
	  Array.Copy(commonPacket, 0, bytePacket, 0, nLength);
	  // The CRC is appended low byte first.
	  ushort nCRC = calcCRC(commonPacket, nLength);
	  bytePacket[nLength + 0] = (byte)nCRC;
	  bytePacket[nLength + 1] = (byte)(nCRC >> 8);
	  return bytePacket;
	}

	protected override short[] disasmPacket(byte unitAddr, byte function, int regAddr, int numRegs, byte[] bytePacket) {
	  if (bytePacket.GetLength(0) < 2) {
		return null;
	  }
	  int nResidueLen = bytePacket.GetLength(0) - 2;
	  // The received CRC is read low byte first and compared with one computed over everything
	  // before it. A mismatch gives null; otherwise the CRC is cut off before the base parse.
	  if (((ushort)(bytePacket[nResidueLen + 1] * 256 + bytePacket[nResidueLen])) !=
	       calcCRC(bytePacket, nResidueLen)) {
		return null;
	  }
	  Array.Resize(ref bytePacket, nResidueLen);
	  return base.disasmPacket(unitAddr, function, regAddr, numRegs, bytePacket);
	}

	protected ushort calcCRC(byte[] comBuffer, int len) {
	  // CRC-16 as used by Modbus: start at 0xFFFF, shift right, and XOR 0xA001 when the dropped
	  // bit was 1; the ASCII text "123456789" gives 0x4B37.
	  ushort wCRC = 0xFFFF;
	  for (int i = 0; i < len; i++) {
		wCRC ^= comBuffer[i];

		for (int j = 0; j < 8; j++) {
		  ushort wChk = (ushort)(wCRC & 1);
		  wCRC = (ushort)(wCRC >> 1);
		  if (wChk != 0) {
		    wCRC = (ushort)(wCRC ^ 0xA001);
		  }
		}
	  }
	  return wCRC;
	}

	protected virtual bool IsEndOfPacket(byte[] byteRcvBuffer, int nRcvBytes) {
	  if (nRcvBytes < 2) {
		return false;
	  }
	  // Byte 1 is the function code. A read reply is complete at its byte count plus 5, so a byte
	  // count of 4 completes at 9 bytes. Write replies complete at 8 bytes, and a code with bit 7
	  // set is an exception reply complete at 5. Any other code never completes, so reading runs
	  // on until a timeout or a full buffer.
	  byte byteFunction = byteRcvBuffer[1];
	  switch (byteFunction) {
		case F_3HOLD_READ:
		  if (nRcvBytes < 3 || nRcvBytes < byteRcvBuffer[2] + RespLen0x03) {
			return false;
		  }
		  break;

		case F_6HOLD_STRREG:
		  if (nRcvBytes < RespLen0x06) {
			return false;
		  }
		  break;
		case F_16HOLD_STRREGS:
		  if (nRcvBytes < RespLen0x10) {
			return false;
		  }
		  break;

		default:
		  if (0x80 <= (byte)(byteFunction & 0x80)) {
			if (nRcvBytes < RespLen_Err) {
			  return false;
			}
		  }
		  else {
			return false;
		  }
		  break;

	  }
	  return true;
	}
	#endregion

	#region MCComm の実装

	public override bool Open() {
	  if (bRtuRunning) {
		Close();
	  }
	  try {
		comPort.PortName = ComSettings.PortName;
		comPort.BaudRate = ComSettings.BaudRate;

		// Parity other than Odd or Even becomes None; StopBits 2 selects two stop bits and any
		// other value one.
		switch (ComSettings.Parity) {
		  case ComSettings.ComParity.Odd:
			comPort.Parity = Parity.Odd;
			break;
		  case ComSettings.ComParity.Even:
			comPort.Parity = Parity.Even;
			break;
		  default:
			comPort.Parity = Parity.None;
			break;
		}

		comPort.DataBits = ComSettings.DataBits;
		if (ComSettings.StopBits == 2) {
		  comPort.StopBits = StopBits.Two;
		}
		else {
		  comPort.StopBits = StopBits.One;
		}
		comPort.ReceivedBytesThreshold = comPort.ReadBufferSize;
		comPort.Open();
	  }
	  catch (Exception e) {
		AppResource.ErrorMsgBox("STR_FAIL_CONNECT_MODBUSRTU", e.Message);
		return false;
	  }
	  // Set only after the port opened, so Send refuses to write after a failed Open.
	  bRtuRunning = true;
	  return true;
	}

	public override bool Close() {

	  if (bRtuRunning) {
		// Cleared before closing so Send stops even if Close throws.
		bRtuRunning = false;
		try {
		  comPort.Close();
		}
		catch (Exception) {
		}
	  return true;
	  }
	    return false;
	}

	public override bool isOpen {
		get {
		    // Reports the port's own state, while Open, Close and Send go by bRtuRunning.
		    return this.comPort != null && this.comPort.IsOpen;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing) {
	  // The port is released first; base.Dispose runs in finally even if releasing throws.
	  if (disposing) {
		try {
		  ReleaseResources();
		}
		finally {
		  base.Dispose(true);
		}
	  }
	  else {
		base.Dispose(false);
	  }
	}
	#endregion

    }
}
