/*
 * Base class for register communication. createComm picks a concrete subclass from
 * NetworkSettings, and callers then Open it, move 16-bit register blocks through the abstract send
 * and receive methods, and Close or Dispose it. The constructor keeps the timeout and retry count
 * for subclasses. createPacket builds a Modbus request frame, and edit_dump formats frames as
 * space-separated hex. Error-response details are exposed in public fields that start cleared.
 */
using System;

namespace NorriDex
{
    /// <summary>
    /// 通信クラスの基底 (MCModbus / MCMewtocol)
    /// </summary>
    public abstract class MCComm : IDisposable
    {
        /* Modbus ファンクションコード */
        public const byte F_3HOLD_READ = 3;
        public const byte F_6HOLD_STRREG = 6;
        public const byte F_16HOLD_STRREGS = 16;

        public string dump_send = "";
        public string dump_recv = "";

        /* エラーレスポンス */
        public bool RcvErrResp = false;
        public int ErrorUnit;
        public string ErrorFunction = "";
        public int ErrorCode;

        protected int m_timeout_ms;
        protected int retry_cnt;

        public MCComm()
        {
        }

        public MCComm(NetworkSettings netSettings)
        {
            // Timeout is kept in milliseconds and read back through timeout; retry_cnt is left for
            // subclasses.
            m_timeout_ms = netSettings.Timeout;
            retry_cnt = netSettings.Retry;
        }

        public static MCComm createComm(NetworkSettings netSettings)
        {
            // Com yields MCModbusRtu and Usb yields MCMewtocol; any other network type yields
            // MCModbusRtuOnEth when the TCP protocol is MODBUS_RTU, otherwise MCModbusTcp.
            switch (netSettings.selectNetwork)
            {
                case NetworkSettings.NetworkType.Com:
                    return new MCModbusRtu(netSettings);
                case NetworkSettings.NetworkType.Usb:
                    return new MCMewtocol(netSettings);
                default:
                    if (netSettings.Tcp.Protocol == TcpSettings.ModbusProtocol.MODBUS_RTU)
                    {
                        return new MCModbusRtuOnEth(netSettings);
                    }
                    return new MCModbusTcp(netSettings);
            }
        }

        public int timeout
        {
            get { return m_timeout_ms; }
        }

        public abstract short ProtocolId { get; }

        /// <summary>
        /// The base Open, Close and isOpen all return false, so only an overriding subclass can
        /// report success.
        /// </summary>
        public virtual bool Open()
        {
            return false;
        }

        public virtual bool Close()
        {
            return false;
        }

        public virtual bool isOpen
        {
            get { return false; }
        }

        public abstract bool SendParams(byte unitAddr, int regAddr, int numRegs, short[] regValues);
        public abstract bool RecvParams(byte unitAddr, int regAddr, int numRegs, short[] regValues);
        public abstract bool SendParamInt16(byte unitId, int regaddr, ref short nValue);
        public abstract bool RecvParamInt16(byte unitId, int regaddr, ref short nValue);

        /// <summary>
        /// Reuses the signed read and reinterprets the bits, e.g. -1 becomes 65535; on failure
        /// nValue is left unchanged.
        /// </summary>
        public bool RecvParamUInt16(byte unitId, int regaddr, ref ushort nValue)
        {
            short value = 0;
            if (!RecvParamInt16(unitId, regaddr, ref value))
            {
                return false;
            }
            nValue = (ushort)value;
            return true;
        }

        /// <summary>
        /// Modbus PDU (局番号付き, ビッグエンディアン) を生成する
        /// </summary>
        protected virtual byte[] createPacket(byte unitAddr, byte function, int regAddr, int numRegs, short[] regValues)
        {
            // Function 16 needs 7 header bytes plus 2 per register, so 2 registers give 11 bytes;
            // other functions use 6 bytes.
            byte[] bytePacket = new byte[function == F_16HOLD_STRREGS ? 7 + numRegs * 2 : 6];
            int nField = (function == F_6HOLD_STRREG) ? regValues[0] : numRegs;    // 6:書込値 3/16:レジスタ数

            bytePacket[0] = unitAddr;
            bytePacket[1] = function;
            // Address and field are sent high byte first, e.g. regAddr 0x1234 gives 12 34, and a
            // function 6 value of -2 gives FF FE.
            bytePacket[2] = (byte)(regAddr >> 8);
            bytePacket[3] = (byte)regAddr;
            bytePacket[4] = (byte)(nField >> 8);
            bytePacket[5] = (byte)nField;
            if (function == F_16HOLD_STRREGS)
            {
                // Byte count of the values that follow, each of which is again sent high byte
                // first.
                bytePacket[6] = (byte)(numRegs * 2);
                for (int i = 0; i < numRegs; i++)
                {
                    bytePacket[7 + i * 2] = (byte)(regValues[i] >> 8);
                    bytePacket[8 + i * 2] = (byte)regValues[i];
                }
            }
            return bytePacket;
        }

        protected abstract void DiscardInBuffer();

        protected virtual void postInterval()
        {
        }

        protected virtual void broadcastInterval()
        {
        }

        protected string edit_dump(string title, byte[] bytePacket)
        {
            // Replacing BitConverter's dashes gives text such as the title followed by 01 03 00
            // 10.
            return title + BitConverter.ToString(bytePacket).Replace('-', ' ');
        }

        protected void SendErrorMsgBox(string id, string detail)
        {
            AppResource.ErrorMsgDlg(AppResource.GetString(id), detail);
        }

        public void Dispose()
        {
            // Subclasses release their resources by overriding Dispose(bool); SuppressFinalize
            // then skips finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool bManaged)
        {
        }
    }
}
