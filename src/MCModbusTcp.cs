/*
 * Modbus TCP transport over a TcpClient. createPacket wraps the base frame in a six-byte header
 * whose transaction ID comes from a counter shared by all instances. Send writes the packet after
 * draining stale input, and Recv reads until a complete frame with the same ID arrives.
 * disasmPacket checks that ID again, strips the header and passes the rest to the base decoder.
 * Open must succeed first, because bTcpRunning gates Send. Close, which Dispose reaches, tears the
 * connection down and clears the stream and client fields.
 */
using System;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace NorriDex
{
    public class MCModbusTcp:NorriDex.MCModbus
    {
        /* for ModbusTcp */
        public const UInt16 HEADER_TRNS_ID_H = 0;
        /// <summary>
        /// Header byte offsets: transaction ID at 0-1, protocol ID at 2-3 (never written, so zero),
        /// and payload length at 4-5.
        /// </summary>
        public const UInt16 HEADER_TRNS_ID_L = 1;
        public const UInt16 HEADER_PROT_ID_H = 2;
        public const UInt16 HEADER_PROT_ID_L = 3;
        public const UInt16 HEADER_DLEN_ID_H = 4;
        public const UInt16 HEADER_DLEN_ID_L = 5;
        /// <summary>
        /// Header size. It is the count of bytes added in createPacket and stripped in
        /// disasmPacket, and the minimum that IsEndOfPacket and getTransportID need.
        /// </summary>
        public const UInt16 HEADER_LGH       = 6;
        /// <summary>
        /// Static, so this post-reply delay is shared by every instance; it defaults to no delay.
        /// </summary>
        public static int timeInterval = 0;
        /// <summary>
        /// Static counter shared by all instances and advanced once per built frame. As a UInt16 it
        /// wraps from 65535 back to 0.
        /// </summary>
        public static UInt16 transportID = 0;
        /// <summary>
        /// ID of this instance's most recent request; Recv and disasmPacket accept only replies
        /// that carry it.
        /// </summary>
        public UInt16 sendTransportID = 0;

        public TcpSettings Settings;

        protected Int32 m_transportID;
        protected Int32 m_protocol_ID;
        protected Boolean bTcpRunning = false;
        protected TcpClient m_RemoteServer = null;
        protected NetworkStream m_ServerStream = null;


        public MCModbusTcp(NorriDex.NetworkSettings netSettings)
            : base(netSettings)
        {
            Settings = netSettings.Tcp;
        }
        public MCModbusTcp()
        {
            bTcpRunning = false;
            sendTransportID = 0;
            Settings = null;
        }

        private void finalMCModbusTcp()
        {
            Close();
            Settings = null;
        }

        protected override void broadcastInterval()
        {
            System.Threading.Thread.Sleep(Settings.broadcastInterval);
        }

        protected override void postInterval()
        {
            System.Threading.Thread.Sleep(timeInterval);
        }
        /// <summary>
        /// Reads and discards whatever is already buffered, so a late reply to an earlier request
        /// is not taken for the next one. Any exception is swallowed.
        /// </summary>
        protected override void DiscardInBuffer()
        {
            Byte[] byteRcvBuffer = new Byte[LEN_RCVBUFF];

            try
            {
                while (m_ServerStream.DataAvailable)
                {
                    m_RemoteServer.ReceiveTimeout = 0;
                    m_ServerStream.Read(byteRcvBuffer, 0, byteRcvBuffer.GetLength(0));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns false without writing when the connection is not open. A write failure reports
        /// STR_FAIL_SEND_MODBUSTCP through SendErrorMsgBox and returns false, which SendRecv treats
        /// as final, with no retry.
        /// </summary>
        protected override bool Send(byte[] sendBuffer)
        {
            if (bTcpRunning == false)
            {
                return false;
            }

            /* 送信処理前に受信バッファクリア */
            DiscardInBuffer();
            try
            {
                m_ServerStream.Write(sendBuffer, 0, sendBuffer.GetLength(0));
                return true;
            }
            catch (Exception ex)
            {
                SendErrorMsgBox("STR_FAIL_SEND_MODBUSTCP", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Collects reads into byteRcvBuffer until IsEndOfPacket sees a complete frame whose
        /// transaction ID matches sendTransportID, the peer closes, or maxBytes are gathered. Any
        /// exception, such as a read timeout after this.timeout milliseconds, yields null, which
        /// SendRecv retries.
        /// </summary>
        protected override byte[] Recv(Int32 maxBytes)
        {
            int readPos;
            byte[] byteReadBuffer;
            byte[] byteRcvBuffer = new byte[maxBytes];
            try
            {
                readPos = 0;
                byteReadBuffer = new byte[maxBytes];
                m_RemoteServer.ReceiveTimeout = this.timeout;
                do
                {
                    int rcvCnt = m_ServerStream.Read(byteReadBuffer, 0, byteReadBuffer.GetLength(0));
                    if (rcvCnt <= 0)
                    {
                        /* 接続が閉じられた */
                        break;
                    }
                    // Clamps the chunk so it never writes past maxBytes in the collecting buffer.
                    if (rcvCnt + readPos > byteReadBuffer.GetLength(0))
                    {
                        rcvCnt = byteReadBuffer.GetLength(0) - readPos;
                    }
                    Array.Copy(byteReadBuffer, 0, byteRcvBuffer, readPos, rcvCnt);
                    readPos += rcvCnt;
                    if (IsEndOfPacket(byteRcvBuffer, readPos))
                    {
                        // A complete frame for another ID is dropped by restarting at position 0,
                        // and any bytes read past that frame in the same chunk are dropped with
                        // it.
                        if (getTransportID(byteRcvBuffer, readPos) == sendTransportID)
                        {
                            break; 
                        }
                        /* 受信したものがおかしいので更新 */
                        readPos = 0;
                        continue;
                    }
                } while (readPos < byteReadBuffer.GetLength(0));

                // Trims the result to the bytes actually collected, which can include bytes beyond
                // the frame end.
                Array.Resize(ref byteRcvBuffer, readPos);
            }
            catch (Exception)
            {
                byteRcvBuffer = null;
            }
            return byteRcvBuffer;
        }

        protected override short[] disasmPacket(byte unitAddr, byte function, int regAddr, int numRegs, byte[] bytePacket)
        {
            int datalen;
            byte[] byteSendBuffer;

            // Replies shorter than the header, or carrying another transaction ID, are rejected
            // before the header is stripped. For example, a 13-byte reply leaves a 7-byte frame
            // for the base decoder.
            if (bytePacket.GetLength(0) < MCModbusTcp.HEADER_LGH)
            {
                return null;
            }
            if (getTransportID(bytePacket, bytePacket.GetLength(0)) != this.sendTransportID)
            {
                return null;
            }

            /*------------------------------------------------
             * TCP固有ヘッダ６バイト削除
             *------------------------------------------------*/
            datalen = bytePacket.GetLength(0) - MCModbusTcp.HEADER_LGH;
            byteSendBuffer = new byte[datalen];
            Array.Copy(bytePacket, MCModbusTcp.HEADER_LGH, byteSendBuffer, 0, datalen);
            
            return (base.disasmPacket(unitAddr, function, regAddr, numRegs, byteSendBuffer));
        }

        /// <summary>
        /// Prepends the header to the base frame. For example, a 6-byte base frame gives a 12-byte
        /// packet with bytes 4-5 set to 0x00 0x06; bytes 2-3 stay zero because the array is freshly
        /// allocated.
        /// </summary>
        protected override byte[] createPacket(byte unitAddr, byte function, int regAddr, int numRegs, short[] regValues)
        {
            byte[] commonPacket = base.createPacket(unitAddr, function, regAddr, numRegs, regValues);
            byte[] bytePacket = new byte[MCModbusTcp.HEADER_LGH + commonPacket.GetLength(0)];

            /*------------------------------------------------
             * TCP固有ヘッダ６バイト付加 (プロトコルIDは0)
             *------------------------------------------------*/
            sendTransportID = transportID++;
            // sendTransportID has just taken the shared counter's value before it advanced, so
            // each frame gets a new ID for Recv to match.
            bytePacket[HEADER_TRNS_ID_H] = (byte)(sendTransportID >> 8);
            bytePacket[HEADER_TRNS_ID_L] = (byte)sendTransportID;
            bytePacket[HEADER_DLEN_ID_H] = (byte)(commonPacket.GetLength(0) >> 8);
            bytePacket[HEADER_DLEN_ID_L] = (byte)commonPacket.GetLength(0);
            Array.Copy(commonPacket, 0, bytePacket, MCModbusTcp.HEADER_LGH, commonPacket.GetLength(0));
            return bytePacket;
        }

        /// <summary>
        /// True once the buffer holds the header plus the payload length it declares; a length
        /// field of 6 needs at least 12 bytes.
        /// </summary>
        protected virtual bool IsEndOfPacket(byte[] byteRcvBuffer, int nRcvBytes)
        {
            if (nRcvBytes < HEADER_LGH)
            {
                /* 6バイト以上であること */
                return false;
            }
            return (UInt16)(((byteRcvBuffer[HEADER_DLEN_ID_H] << 8) | byteRcvBuffer[HEADER_DLEN_ID_L]) + HEADER_LGH) <= nRcvBytes;
        }

        /// <summary>
        /// Returns -1 for fewer than six bytes. That value can never equal the UInt16
        /// sendTransportID, so such buffers never match.
        /// </summary>
        protected virtual int getTransportID(byte[] byteRcvBuffer, int nRcvBytes)
        {
            if (nRcvBytes < HEADER_LGH)
            {
                /* 6バイト以上であること */
                return -1;
            }
            return (UInt16)(byteRcvBuffer[HEADER_TRNS_ID_H] << 8 | byteRcvBuffer[HEADER_TRNS_ID_L]);
        }

        /// <summary>
        /// Closes an existing connection first, so calling Open again reconnects. On failure the
        /// error box is shown, false is returned and bTcpRunning stays false, so Send keeps
        /// refusing to write.
        /// </summary>
        public override bool Open()
        {
            if (bTcpRunning)
            {
                Close();
            }

            try
            {
                m_RemoteServer = new TcpClient(Settings.IP_Address, Settings.RemotePort);
                m_ServerStream = m_RemoteServer.GetStream();
            }
            catch (Exception exception)
            {
                AppResource.ErrorMsgBox("STR_FAIL_CONNECT_MODBUSTCP", exception.Message);
                return false;
            }
            bTcpRunning = true;
            return true;
        }

        /// <summary>
        /// Returns false if nothing was open. Each release step has its own try, so one failure
        /// does not stop the rest, and both fields end up null.
        /// </summary>
        public override bool Close()
        {
            if (bTcpRunning)
            {
                bTcpRunning = false;

                /* 開放時は実害がないのでTryは１回づつ */

                /* Socket解放 */
                try
                {
                    m_RemoteServer.Client.Close();
                }
                catch (Exception)
                {

                }
                /* TCPストリーム開放 */
                try
                {
                    m_ServerStream.Close();
                }
                catch (Exception)
                {
                    
                }
                /* TCP解放 */
                try
                {
                    m_RemoteServer.Close();
                }
                catch (Exception)
                {
                    
                }
                m_ServerStream = null;
                if (m_RemoteServer != null)
                {
                    try
                    {
                        m_RemoteServer.Dispose();
                    }
                    catch (Exception)
                    {
                        
                    }
                    finally
                    {
                        m_RemoteServer = null;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports the client's Connected state rather than bTcpRunning, so it can differ from the
        /// flag that Send checks.
        /// </summary>
        public override bool isOpen
        {
            get
            { 
                return m_RemoteServer != null && m_RemoteServer.Connected; 
            }
        }

        /// <summary>
        /// Same try/finally shape as the base class. Managed disposal closes the connection and
        /// drops Settings, and the finally then runs base.Dispose(true).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bManaged)
        {
            if (bManaged)
            {
                try
                {
                    finalMCModbusTcp();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
