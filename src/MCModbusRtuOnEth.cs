/*
 * Sends the same CRC-checked Modbus RTU frames as MCModbusRtu, but over a TCP connection instead
 * of a local serial port. Open creates the TcpClient and its stream from TcpSettings. Send clears
 * unread data and writes the frame. Recv collects stream reads until the inherited IsEndOfPacket
 * sees a complete reply. Packet building and CRC handling come from the base class.
 */
using System;

using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace NorriDex {
    /// <summary>
    /// ModbusRTUプロトコルをTCP/IPでシリアルデバイスサーバ接続する
    /// </summary>
    public class MCModbusRtuOnEth : MCModbusRtu {
	#region コンストラクタ

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="netSettings">ネットワーク設定情報</param>
	public MCModbusRtuOnEth(NetworkSettings netSettings)
          : base(netSettings)
        {
	  TcpSettings = netSettings.Tcp;
        }

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MCModbusRtuOnEth()
	  : base()
        {
        }

	/// <summary>
	/// デストラクタ (すべてのポートを閉じる)
	/// </summary>
	private void ReleaseResources() {
	  Close();
	  TcpSettings = null;
	}

	#endregion
	#region 接続状態
	/// <summary>
	/// TCPの接続状態 (親クラスで定義)
	/// </summary>
        public override bool isOpen {
            get {
                // Looks at the TcpClient, while Send, Open and Close go by bRtuRunning.
                return m_RemoteServer != null && m_RemoteServer.Connected;
            }
		}
	#endregion
	#region 送受信の間隔とバッファ

	/// <summary>
	/// Shared by every instance; 0 means postInterval does not pause.
	/// </summary>
	public static int timeInterval = 0;	// ms

	protected override void broadcastInterval() {
	    Thread.Sleep(TcpSettings.broadcastInterval);
	}

	protected override void postInterval() {
	  Thread.Sleep(MCModbusRtuOnEth.timeInterval);
	}

	protected override void DiscardInBuffer() {
	  byte[] recvBuffer = new byte[LEN_RCVBUFF];
	  try {
		// Reads and drops whatever is already waiting so an old reply is not taken for the next
		// one; read errors are ignored.
		while(m_ServerStream.DataAvailable) {
		  m_RemoteServer.ReceiveTimeout = 0;
		  m_ServerStream.Read(recvBuffer, 0, recvBuffer.GetLength(0));
		}
	  }
	  catch (Exception) {

	  }
	}

	#endregion
	#region 接続と切断

	public override bool Open() {

	  if(bRtuRunning) {
	      Close();
	  }

	  try {
		// The connection is made when the TcpClient is constructed. On failure a message is shown
		// and bRtuRunning stays false.
		m_RemoteServer = new TcpClient(TcpSettings.IP_Address, TcpSettings.RemotePort);
		m_ServerStream = m_RemoteServer.GetStream();
	  }
	  catch (Exception e) {
		AppResource.ErrorMsgBox("STR_FAIL_CONNECT_MODBUSRTU_ETH", e.Message);
		return false;
	  }
	  bRtuRunning = true;
	  return true;
	}

	public override bool Close() {
	  if(bRtuRunning) {
		bRtuRunning = false;
		// Socket, stream and client are closed in separate try blocks so one failure does not skip
		// the rest; both fields end null.
		try {
		  m_RemoteServer.Client.Close();
		}
		catch (Exception) {
		}
		try {
		  m_ServerStream.Close();
		}
		catch (Exception) {
		}
		try {
		  m_RemoteServer.Close();
		}
		catch (Exception) {
		}
		m_ServerStream = null;
		try {
		  if(m_RemoteServer != null) {
		    m_RemoteServer.Dispose();
		  }
		}
		catch (Exception) {
		}
		finally {
		  m_RemoteServer = null;
		}
		return true;
	  }
	    return false;
	}

	#endregion
	#region プロパティ

	/// <summary>
	/// TCP接続設定
	/// </summary>
        public TcpSettings TcpSettings;

	#endregion
	#region 基本フィールド

	/// <summary>
	/// TcpClient (Openで生成)
	/// </summary>
	protected TcpClient m_RemoteServer;

	/// <summary>
	/// ネットワーク ストリームを格納する(Openで生成)
	/// </summary>
	protected NetworkStream m_ServerStream;

	#endregion
	#region 受信

	/// <summary>
	/// バッファにデータを受信する
	/// </summary>
	protected override byte[] Recv(int maxBytes) {
	    int nRcvBytes;
	    int n;
	    byte[] recvBuffer = new byte[maxBytes];

	    try {
		byte[] temp = new byte[maxBytes];

		nRcvBytes = 0;
		m_RemoteServer.ReceiveTimeout = timeout;

		// Reading stops when the peer closes the connection, when IsEndOfPacket sees a full reply,
		// or when maxBytes bytes are held. Any exception, such as a receive timeout, returns null
		// rather than the bytes so far.
		do {
		    n = m_ServerStream.Read(temp, 0, temp.GetLength(0));
		    if (n <= 0) {
			/* 接続が閉じられた */
			break;
		    }
		    // Each read is clamped so the total never exceeds maxBytes: with 110 bytes held and 12
		    // just read against a 118-byte limit, only 8 are kept.
		    if (0 < (n + nRcvBytes - temp.GetLength(0))) {
			n = temp.GetLength(0) - nRcvBytes;
		    }
		    Array.Copy(temp, 0, recvBuffer, nRcvBytes, n);
		    nRcvBytes = n + nRcvBytes;
		} while (!IsEndOfPacket(recvBuffer, nRcvBytes) && nRcvBytes < temp.GetLength(0));
		Array.Resize(ref recvBuffer, nRcvBytes);
	    } catch (Exception) {
		recvBuffer = null;
	    }

	    return recvBuffer;
	}

	#endregion
	#region 送信

	/// <summary>
	/// 通信データを送信する
	/// </summary>
	/// <param name="sendBuffer">送信データ</param>
	protected override bool Send(byte[] sendBuffer) {
	    // Requires bRtuRunning like the serial version but writes without the pre-send silent gap.
	    if(bRtuRunning) {
		DiscardInBuffer();
		try {
		    m_ServerStream.Write(sendBuffer, 0, sendBuffer.GetLength(0));
		}
		catch (Exception e) {
		    SendErrorMsgBox("STR_FAIL_SEND_MODBUSRTU_ETH", e.Message);
		    return false;
		}
		return true;
	    }
	    return false;
	}

	#endregion
	#region IDisposableの実装

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing) {
	  if(disposing) {
		try {
		  // ReleaseResources closes the TCP connection; base.Dispose then releases the serial port
		  // object and settings held by MCModbusRtu.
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
