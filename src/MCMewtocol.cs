/*
 * Talks to a device over a serial port using a framed ASCII command protocol. A request is '%', a
 * two-digit station number, '#', a command and data text, a two-hex-digit XOR check and a carriage
 * return. SendParams and RecvParams drive each exchange: they build a write or read request with
 * sendWD or sendRD and send it after clearing stale input. They then collect bytes up to the CR
 * with Recv and check the reply with disasmPacket, trying up to retry_cnt + 1 times. Open must
 * succeed first, since Send returns false while the port is closed.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Runtime.ExceptionServices;

namespace NorriDex {
    /// <summary>
    /// Mewtocol-COMプロトコルでパナソニックデバイスにアクセスする
    /// </summary>
    public class MCMewtocol : MCComm {
	#region フィールド

	/// <summary>
	/// Shared by every instance: the pause in milliseconds that postInterval makes after each
	/// received reply; 0 means no pause.
	/// </summary>
	public static int timeInterval = 0;	// ms
	public UsbSettings UsbSettings;
	public SerialPort comPort;

	#endregion
	#region プロトコルパケットのフィールド

	/// <summary>
	/// 送受信時の関数名保存(sendRD・sendWDで保存)。
	/// </summary>
	protected string lastFunction;

	#endregion
	#region コンストラクタ

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="netSettings">ネットワーク設定情報</param>
	public MCMewtocol(NetworkSettings netSettings)
          : base(netSettings) {
	  UsbSettings = netSettings.Usb;
	  comPort = new SerialPort();
        }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MCMewtocol() {
	  // With comPort left null, isOpen is false and Open fails through its catch.
	  UsbSettings = null;
	  comPort = null;
        }

	/// <summary>
	/// デストラクタ (すべてのポートを閉じる)
	/// </summary>
	private void ReleaseResources() {
	  // Close runs first so the port is closed before it is disposed; comPort becomes null even
	  // when Dispose throws, which keeps isOpen false afterwards.
	  Close();
	  if(comPort != null) {
	    try {
		comPort.Dispose();
	    }
	    catch (Exception) {
	    }
	    finally {
	      comPort = null;
	    }
	  }
	  UsbSettings = null;
	}

	#endregion
	#region MCCommの実装

	/// <summary>
	///MEWTOCOLプロトコルのID:0
	/// </summary>
	public override short ProtocolId {
	    get {
			return 0;
		}
	}
	
	/// <summary>
	/// 通信処理の状態 
	/// </summary>
        public override bool isOpen {
            get {
                return this.comPort != null && this.comPort.IsOpen;
            }
		}

	protected override void postInterval() {
	  Thread.Sleep(MCMewtocol.timeInterval);
	}

	#endregion
	#region プロトコルパケットを生成する
	/// <summary>
	/// プロトコルパケットを生成する
	/// </summary>
	protected byte[] createPacket(byte unitAddr, string cmdCode, string dataText) {
		int nLength, index;
		// Fixed 118-byte work buffer; a request longer than that throws inside the try and the
		// method returns null. The array is trimmed to the used length at the end.
		byte[] bytePacket = new byte[118];

		try {
		    byte[] bytePacket1;

		    string sUnitAddr;

		    //開始文字
		    bytePacket[0] = 0x25;
		    nLength = 1;


		    // Station 0 is sent as "FF", stations 1 to 99 as two decimal digits (5 becomes "05"),
		    // and any other value yields null.
		    if (unitAddr == 0) {
			sUnitAddr = "FF";
		    }
		    else if (unitAddr < 1 || 100 <= unitAddr) {
			return null;
		    }
		    else {
			sUnitAddr = unitAddr.ToString("00");
		    }

		    //局部識別子（局番号）の設定
		    byte[] byteTemp1 = Encoding.ASCII.GetBytes(sUnitAddr);
		    for (index = 0; index < byteTemp1.GetLength(0); index++) {
			bytePacket[nLength] = byteTemp1[index];
			nLength++;
		    }

		    //コマンド識別文字
		    bytePacket[nLength] = 0x23;
		    nLength++;

		    //コマンドコードの設定
		    byteTemp1 = Encoding.ASCII.GetBytes(cmdCode);
		    for (index = 0; index < byteTemp1.GetLength(0); index++) {
			bytePacket[nLength] = byteTemp1[index];
			nLength++;
		    }

		    //プロトコルパケットの設定
		    byteTemp1 = Encoding.ASCII.GetBytes(dataText);
		    for (index = 0; index < byteTemp1.GetLength(0); index++) {
			bytePacket[nLength] = byteTemp1[index];
			nLength++;
		    }


		    // The check byte is the XOR of every byte written so far, starting with the '%',
		    // appended as two uppercase hex digits; a check of 0x0A becomes "0A".
		    byte bcc = bcc_cal(bytePacket, nLength);
		    bytePacket1 = Encoding.ASCII.GetBytes(bcc.ToString("X2"));

		    for (index = 0; index < bytePacket1.GetLength(0); index++) {
			bytePacket[nLength] = bytePacket1[index];
			nLength++;
		    }

		    //終了文字の設定
		    bytePacket[nLength] = 0x0D;
		    nLength++;


		    Array.Resize(ref bytePacket, nLength);
		}
		catch (Exception) {
		    return null;
		}

		return bytePacket;
	}

	/// <summary>
	/// プロトコルパケットを分解する。
	/// ・byteRtPacketのキャラクタがASCIIで想定されていること。
	/// </summary>
	protected int disasmPacket(byte[] bytePacket, byte unitAddr, string cmdCode, ref string dataText) {
		// Returns 0 for a valid normal reply and fills dataText. Negative codes mark frame faults:
		// -1 shorter than 9 bytes, -2 bad first byte, -3 no CR at the end, -4 check mismatch, -5
		// other station, -6 other command, -7 unknown reply type or error code 0, -8 any parse
		// exception. A positive value is the device's error code.
		int nRetCode;

		try {
		    int nAnswerLength;
		    byte byteDT;
		    string sRetCode;

		    //パケットの長さを調べる
		    if (bytePacket.GetLength(0) < 9) {
			    return -1;
		    }

		    //終了コード以外調べる
		    byteDT = bytePacket[0];
		    switch(byteDT) {
			//正常応答、異常応答
		    case 0x25:
		    // A reply may start with '%' or '<'; both are parsed the same way.
		    case 0x3C:
			//終了コードだけ別に調べる
			if (bytePacket[bytePacket.GetLength(0) - 1] != 0xD) {
				return -3;
			}

			// The last three bytes are the two check digits and the CR, so nAnswerLength is both
			// the count of bytes covered by the check and the index of the check digits; a 12-byte
			// reply gives 9.
			nAnswerLength = bytePacket.GetLength(0) - 3;
			byte bccOfPacket = byte.Parse(Encoding.ASCII.GetString(bytePacket, nAnswerLength, 2), System.Globalization.NumberStyles.HexNumber);

			if (bccOfPacket != bcc_cal(bytePacket, nAnswerLength)) {
				return -4;
			}

			// Bytes 1 and 2 hold the station number as decimal text; non-numeric text throws and
			// ends as -8.
			if (unitAddr != byte.Parse(Encoding.ASCII.GetString(bytePacket, 1, 2))) {
				return -5;
			}

			//正常応答、異常応答？
			byteDT = bytePacket[3];
			// Byte 3 is '$' for a normal reply or '!' for an error reply.
			if (byteDT == 0x24) {
				if (cmdCode != Encoding.ASCII.GetString(bytePacket, 4, 2)) {
				    return -6;
				}

				// Data runs from byte 6 up to the check digits; a reply with nothing there yields
				// an empty string.
				if (6 < nAnswerLength) {
				    dataText = Encoding.ASCII.GetString(bytePacket, 6, nAnswerLength - 6);
				}
				else {
				    dataText = "";
				}

				return 0;
			}
			else if (byteDT == 0x21) {
				//異常応答の場合。
				sRetCode = Encoding.ASCII.GetString(bytePacket, 4, 2);
				// The error code is two hex digits, so "42" gives 66.
				nRetCode = int.Parse(sRetCode, System.Globalization.NumberStyles.HexNumber);

				// Only the first error reply since RcvErrResp was last cleared is recorded;
				// SendParams and RecvParams clear it at their start.
				if (!RcvErrResp) {
				    ErrorUnit = unitAddr;
				    ErrorFunction = "\"" + lastFunction + "\"";
				    ErrorCode = nRetCode;
				    RcvErrResp = true;
				}


				// Code 0 is mapped to -7 so that a zero return only ever means success.
				if (nRetCode == 0) {
				    return -7;
				}

				return nRetCode;
			}
			else {
				return -7;
			}
		    default:
			return -2;
		    }
		}
		catch(Exception) {
		    return -8;
		}
	}

	/// <summary>
	/// BCC
	/// </summary>

	protected byte bcc_cal(byte[] bytePacket, int nLength) {
		// XOR of the first nLength bytes; nLength 0 gives 0.
		byte bcc = 0;

		for (int i = 0; i < nLength; i++) {
			bcc = (byte)(bytePacket[i] ^ bcc);
		}

		return bcc;
	}

	/// <summary>
	/// 通信データを送信する
	/// </summary>
	/// <param name="sendBuffer">送信データ</param>

	protected bool Send(byte[] sendBuffer) {
	    // Returns false without a message when the port is not open; a write failure shows a
	    // message and returns false.
	    if (isOpen) {
		    // Pending input is dropped first so leftover bytes from an earlier exchange are not
		    // read as this request's reply.
		    DiscardInBuffer();
		    try {
			comPort.WriteTimeout = m_timeout_ms;
			comPort.Write(sendBuffer, 0, sendBuffer.GetLength(0));
		    }
		    catch (Exception e) {
			SendErrorMsgBox("STR_FAIL_SEND_MEWTOCOL_USB", e.Message);
			return false;
		    }
		    return true;
	    }
	    return false;
	}

	/// <summary>
	/// バッファにデータを受信する
	/// </summary>
	protected byte[] Recv(int maxBytes) {

	  int nRcvBytes = 0;
	  byte[] recvBuffer = new byte[maxBytes];
	  byte charCode;

	  try {
		// Each ReadByte waits up to m_timeout_ms; reading stops at the first CR or when maxBytes
		// bytes are stored.
		comPort.ReadTimeout = m_timeout_ms;
		recvBuffer[0] = (byte) comPort.ReadByte();
		nRcvBytes = 1;
		while (nRcvBytes < recvBuffer.GetLength(0)) {


		  charCode = (byte) comPort.ReadByte();
		  recvBuffer[nRcvBytes] = charCode;
		  nRcvBytes++;
		  if (charCode == 0xD) {
		    break;
		  }
		}
	  }
	  catch (TimeoutException) {
	  }

	  // A timeout keeps whatever arrived, so a partial frame can be returned and is then rejected
	  // by disasmPacket; null comes back only when no byte came. Exceptions other than timeouts
	  // are not caught here.
	  if (nRcvBytes == 0) {
		return null;
	  }

	  Array.Resize(ref recvBuffer, nRcvBytes);
	  return recvBuffer;

	}
	/// <summary>
	/// 連続読込み要求コマンド(RDコマンド)
	/// </summary>
	protected bool sendRD(string dataCode, byte unitAddr, int regAddr, int numRegs) {
		string sDataText;
		byte[] bytePacket;
		int nEnd;

		// The data text is the start and end register as five-digit numbers: regAddr 100 with
		// numRegs 3 gives "0010000102".
		sDataText = regAddr.ToString("00000");
		nEnd = numRegs + regAddr - 1;
		sDataText = sDataText + nEnd.ToString("00000");

		bytePacket = createPacket(unitAddr, "RD" + dataCode, sDataText);
		if (bytePacket == null) {
			return false;
		}

		// Set only once a packet was built, so a recorded error reply names the request that
		// caused it.
		lastFunction = "RD";

		return Send(bytePacket);

	}

	/// <summary>
	/// 応答データ文字列をレジスタ値の配列に分解する
	/// </summary>

	protected short[] disasmRegs(string dataText) {
		int i;

		short[] regValues = null;

		try {
		    int length, offset;

		    // Each register is four hex characters with the low byte first: "3412" is swapped to
		    // "1234" and parsed as 0x1234 (4660). A trailing group shorter than four characters is
		    // dropped, and any bad character makes the result null.
		    length = dataText.Length / 4;
		    regValues = new short[length];

		    for (i = 0; i < length; i++) {
			    offset = i * 4;
			    string valueText = dataText.Substring(offset + 2, 2) + dataText.Substring(offset, 2);
			    regValues[i] = short.Parse(valueText, System.Globalization.NumberStyles.HexNumber);
		    }
		}
		catch(Exception) {
		    return null;
		}

		return regValues;

	}

	/// <summary>
	/// 連続書込み要求コマンド(WDコマンド)
	/// </summary>
	protected bool sendWD(string dataCode, byte unitAddr, int regAddr, int numRegs, short[] regValues) {
		string dataText;
		int i;
		byte[] bytePacket;
		string value;
		short nValue;
		int nEnd;

		dataText = regAddr.ToString("00000");
		nEnd = numRegs + regAddr - 1;
		dataText = dataText + nEnd.ToString("00000");
		// regValues must hold at least numRegs values, otherwise the indexing throws out of this
		// method. Each value becomes four hex digits with the low byte first: 0x1234 is appended
		// as "3412".
		for (i = 0; i < numRegs; i++) {
			nValue = regValues[i];

			value = nValue.ToString("X4");
			dataText += value.Substring(2);
			dataText = dataText + value.Substring(0, 2);
		}

		bytePacket = createPacket(unitAddr, "WD" + dataCode, dataText);
		if (bytePacket == null) {
			return false;
		}


		lastFunction = "WD";
		return Send(bytePacket);

	}
	#endregion
	#region　ポートの操作

	/// <summary>
	/// 通信処理を開始・再開する
	/// </summary>
	public override bool Open() {
	    if(isOpen) {
		Close();
	    }

	    try {
		// Only the port name comes from UsbSettings; other serial settings keep their current
		// values on comPort. Any failure, including a null comPort or settings, shows a message
		// and returns false.
		comPort.PortName = UsbSettings.PortName;	

		// Raises the DataReceived threshold to the whole read buffer; replies are read by polling
		// in Recv.
		comPort.ReceivedBytesThreshold = comPort.ReadBufferSize;
		comPort.Open();
	    }
	    catch(Exception e)
	    {
		AppResource.ErrorMsgBox("STR_FAIL_CONNECT_MEWTOCOL_USB", e.Message);
		return false;
	    }
	    return true;
	}

	/// <summary>
	/// 通信処理を停止・中断する
	/// </summary>
	public override bool Close() {
		// Returns true only when the port was open; errors while closing are swallowed.
		if(isOpen) {
			try {
			    comPort.Close();
			}
			catch(Exception)
			{
			}

			return true;
		}
		return false;
	}

	protected override void DiscardInBuffer() {
		try {
			comPort.DiscardInBuffer();
		}
		catch (Exception) {
		}
	}

	#endregion
	#region 個別パラメータ通信処理メソッド

	/// <summary>
	/// 連続書込み1メモリ領域分の送信を行う関数
	/// </summary>
	public override bool SendParams(byte unitAddr, int regAddr, int numRegs, short[] regValues) {

	    int i;
	    const int maxBytes = 118;
	    int retryStep;
	    byte[] sBuffer;
	    string dataText = null;

	    retryStep = retry_cnt + 1;

	    RcvErrResp = false;

	    // Station 0 gets one write with no reply read; broadcastInterval then waits before true is
	    // returned.
	    if (unitAddr == 0) {
		if(!sendWD("D", 0, regAddr, numRegs, regValues)) {
		    return false;
		}

		broadcastInterval();
		return true;
	    }

	    // Up to retry_cnt + 1 attempts. A failed send ends the call at once. A missing or rejected
	    // reply, including a device error reply, starts the next attempt with a fresh request.
	    for (i = 0; i < retryStep; i++) {
		if (!sendWD("D", unitAddr, regAddr, numRegs, regValues)) {
		    return false;
		}

		sBuffer = Recv(maxBytes);
		if (sBuffer != null) {

			// Waits timeInterval ms after each reply, then keeps the raw reply in dump_recv.
			postInterval();
			dump_recv = edit_dump("Recv:", sBuffer);
			if (disasmPacket(sBuffer, unitAddr, "WD", ref dataText) == 0) {
			    return true;
			}
		}
	    }

	    return false;
	}

	/// <summary>
	/// 連続読込み1メモリ領域分の送信を行う関数
	/// </summary>
	public override bool RecvParams(byte unitAddr, int regAddr, int numRegs, short[] regValues) {
		int i;
		const int maxBytes = 118;
		byte[] bytePacket;
		short[] nTempValue;
		string dataText = null;

		int retryStep = retry_cnt + 1;

		RcvErrResp = false;

		for (i = 0; i < retryStep; i++) {
			if (!sendRD("D", unitAddr, regAddr, numRegs)) {
			    return false;
			}

			// Zeroed before each read, so a failed call leaves regValues all zeros; it must hold
			// at least numRegs elements for the copy.
			Array.Clear(regValues, 0, regValues.GetLength(0));
			bytePacket = Recv(maxBytes);
			if (bytePacket != null) {

				postInterval();
				dump_recv = edit_dump("Recv:", bytePacket);
				if (disasmPacket(bytePacket, unitAddr, "RD", ref dataText) == 0) {
					nTempValue = disasmRegs(dataText);
					// A reply counts only when it decodes to exactly numRegs values.
					if (nTempValue != null && nTempValue.GetLength(0) == numRegs) {
						nTempValue.CopyTo(regValues, 0);
						return true;
					}
				}
			}
		}
		return false;

	}

	/// <summary>
	/// paramInt16クラスのレジスタへの書込み
	/// </summary>

	public override bool SendParamInt16(byte unitId, int regaddr, ref short nValue) {
	    short[] readData = new short[1];
	    readData[0] = nValue;
	    // The value is written and then read back, so nValue ends holding what the device reports;
	    // either step failing returns false.
	    if(!SendParams(unitId,regaddr,1,readData)) {
		return false;
	    }
	    if(!RecvParams(unitId,regaddr,1,readData)) {
		return false;
	    }
	    nValue = readData[0];
	    return true;
	}

	/// <summary>
	/// paramInt16クラスのレジスタからの読出し
	/// </summary>

	public override bool RecvParamInt16(byte unitId, int regaddr, ref short nValue) {
	    short[] readData = new short[1];

	    if(!RecvParams(unitId,regaddr,1,readData)) {
		return false;
	    }
	    nValue = readData[0];
	    return true;
	}

	#endregion
	#region IDisposableの実装

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing) {
	  // The port is released first; base.Dispose runs in finally so it happens even if releasing
	  // throws.
	  if(disposing) {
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
