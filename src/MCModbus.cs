/*
 * Modbus request/response logic shared by transport-specific subclasses. SendRecv builds a frame
 * through createPacket, passes it to the virtual Send, reads the reply with the virtual Recv and
 * validates it in disasmPacket. The base Send and Recv only return false and null, so a subclass
 * has to override them before any traffic flows. The public read and write operations map to the
 * F_3HOLD_READ, F_6HOLD_STRREG and F_16HOLD_STRREGS functions, and all go through SendRecv, which
 * handles broadcast, retries and device exception replies. The exception flag RcvErrResp is
 * cleared at the start of each SendRecv.
 */
using System;
using System.Collections.Generic;

namespace NorriDex
{
    public class MCModbus : NorriDex.MCComm
    {
        /// <summary>
        /// Size handed to Recv as the maximum reply length.
        /// </summary>
        public const Int32 LEN_RCVBUFF = 1024;
        /// <summary>
        /// Minimum length of an exception reply: unit, function byte with the high bit set, and an
        /// error code.
        /// </summary>
        public const Int32 RespLen_Err = 3;

        public MCModbus(NorriDex.NetworkSettings netSettings)
            : base(netSettings)
        {

        }

        public MCModbus()
        {
            
        }
        public override short ProtocolId
        {
            get { return 1; }
        }

        protected override void DiscardInBuffer()
        {
            
        }

        virtual protected bool Send(byte[] sendBuffer)
        {
            return false;   
        }

        /// <summary>
        /// Builds the frame and stores the edit_dump text of it in dump_send. It then transmits
        /// through the byte-array overload that subclasses implement.
        /// </summary>
        virtual protected bool Send(Byte unitAddr, byte function, int regAddr, int numRegs, short[] regValues)
        {
            byte[] sendBuffer = createPacket(unitAddr, function, regAddr, numRegs, regValues);
            dump_send = edit_dump("Send:", sendBuffer);
            return Send(sendBuffer);
        }

        virtual protected byte[] Recv(Int32 maxBytes)
        {
            return null;
        }

        /// <summary>
        /// Returns true only when a reply decodes successfully or, for unit 0, once the frame is
        /// sent. On success regValues is cleared and overwritten from index 0 with the decoded
        /// values, so the array serves as both input and output.
        /// </summary>
        virtual protected bool SendRecv(byte unitAddr, byte function, int regAddr, int numRegs, short[] regValues)
        {

            byte[] byteRcvBuffer = null;
            short[] retData;
            // Total attempts, not extra ones: retry_cnt 2 gives three rounds, and each round sends
            // the frame again.
            int maxRecvTries = retry_cnt + 1;
            RcvErrResp = false;

            /* 放送は送信のみ（応答がない）*/
            if (unitAddr == 0)
            {
                if (false == Send(0, function, regAddr, numRegs, regValues))
                {
                    return false;
                }
                // Unit 0 expects no reply, so the broadcast delay takes the place of waiting for a
                // response before success is returned.
                broadcastInterval();
                return true;
            }

            for (int ntry = 0; ntry < maxRecvTries; ntry++)
            {
                if (false == Send(unitAddr, function, regAddr, numRegs, regValues))
                {
                    /* SendErrorMsgBoxはSend内で発生させる */
                    return false;
                }

                /* 送受信あり 受信待ち */
                byteRcvBuffer = Recv(LEN_RCVBUFF);
                // A null reply, such as a failed receive, falls through to the next attempt.
                if (byteRcvBuffer != null)
                {
                    /* DUMP表示 */
                    dump_recv = edit_dump("Recv:", byteRcvBuffer);

                    retData = disasmPacket(unitAddr, function, regAddr, numRegs, byteRcvBuffer);

                    // The post-reply delay runs after every received reply, whether or not it
                    // decoded.
                    postInterval();

                    // An exception reply from the device ends retrying at once and the call
                    // returns false. The error fields filled in disasmPacket remain set for the
                    // caller.
                    if (RcvErrResp)
                    {
                        break;
                    }

                    // A reply that arrived but failed validation is retried the same way as a
                    // missing one.
                    if (retData != null)
                    {
                        Array.Clear(regValues, 0, regValues.GetLength(0));
                        retData.CopyTo(regValues, 0);
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Checks a reply frame without any transport header against the request and returns its
        /// register data, or null on a short frame or any mismatch. Byte 0 must equal the unit
        /// address, and byte 1 selects how the rest is decoded.
        /// </summary>
        virtual protected short[] disasmPacket(byte unitAddr, byte function, int regAddr, int numRegs, byte[] bytePacket)
        {
            int iLoop;
			short[] retData = null;
            if (bytePacket.GetLength(0) < 2)
            {
                return null;
            }
            if (bytePacket[0] != unitAddr)
            {
                return null;
            }
            switch (bytePacket[1])
            {
                // The write-single reply echoes the request. Bytes 2-3 must equal regAddr, and
                // bytes 4-5, high byte first, are returned as the written value.
                case F_6HOLD_STRREG:
                    if (bytePacket.GetLength(0) < 6)
                    {
                        return null;
                    }
                    if (bytePacket[1] != function)
                    {
                        return null;
                    }
                    if (regAddr != (bytePacket[2] << 8 | bytePacket[3]))
                    {
                        return null;
                    }
                    retData = new short[1];
                    retData[0] = (short)(bytePacket[4] << 8 | bytePacket[5]);
                    break;
                // Read reply, where byte 2 is the data byte count and must equal numRegs*2. For
                // numRegs 2 the frame needs at least 7 bytes and byte 2 must be 4; the registers
                // come from bytes 3-4 and 5-6, high byte first.
                case F_3HOLD_READ:
                    if (bytePacket.GetLength(0) < (numRegs * 2) + 3)
                    {
                        return null;
                    }
                    if (bytePacket[1] != function)
                    {
                        return null;
                    }
                    if (bytePacket[2] != numRegs * 2)
                    {
                        return null;
                    }
                    retData = new short[numRegs];
                    for (iLoop = 0; iLoop < numRegs; iLoop++)
                    {
                        retData[iLoop] = (short)(bytePacket[(iLoop * 2) + 3] << 8 | bytePacket[(iLoop * 2) + 4]);
                    }
                    break;
                // The write-multiple reply echoes the address and count in bytes 2-5. Only the
                // confirmed count is returned, as a one-element array.
                case F_16HOLD_STRREGS:
                    if (bytePacket.GetLength(0) < 6)
                    {
                        return null;
                    }
                    if (bytePacket[1] != function)
                    {
                        return null;
                    }
                    if (regAddr != (bytePacket[2] << 8 | bytePacket[3]))
                    {
                        return null;
                    }
                    if (numRegs != (bytePacket[4] << 8 | bytePacket[5]))
                    {
                        return null;
                    }
                    retData = new short[1];
                    retData[0] = (short)numRegs;
                    break;

                default:
                    // Any other function byte with the high bit set is an exception reply, and
                    // only the first one per SendRecv call is recorded. The function is stored as
                    // hex after masking off the high bit, so 0x83 becomes 0x03. The method still
                    // returns null.
                    if ((bytePacket.GetLength(0) >= RespLen_Err) && ((bytePacket[1] & 0x80) == 0x80))
                    {
                        if (RcvErrResp == false)
                        {
                            ErrorUnit = bytePacket[0];
                            int errFunc = (bytePacket[1] & 0x7F);
                            ErrorFunction = "0x" + errFunc.ToString("X2");
                            ErrorCode = bytePacket[2];
                            RcvErrResp = true;
                        }
                    }
                    break;
            }
            return retData;
        }

        override public bool SendParams(Byte unitAddr, int regAddr, int numRegs, short[] regValues)
        {
            return SendRecv(unitAddr, F_16HOLD_STRREGS, regAddr, numRegs, regValues);
        }

        override public bool RecvParams(Byte unitAddr, int regAddr, int numRegs, short[] regValues)
        {
            return SendRecv(unitAddr, F_3HOLD_READ, regAddr, numRegs, regValues);
        }

        override public bool SendParamInt16(Byte unitId, int regaddr, ref short nValue)
        {
            short[] regValues = new short[1];
            regValues[0] = nValue;
            // Unlike RecvParamInt16, the value goes out in the request, and nValue is then
            // replaced with the value echoed back by the device.
            if (false == SendRecv(unitId, F_6HOLD_STRREG, regaddr, 1, regValues))
            {
                return false;
            }
            nValue = regValues[0];
            return true;
        }

        override public bool RecvParamInt16(Byte unitId, int regaddr, ref short nValue)
        {
            short[] regValues = new short[1];
            if (false == SendRecv(unitId, F_3HOLD_READ, regaddr, 1, regValues))
            {
                return false;
            }
            nValue = regValues[0];
            return true;
        }


        /// <summary>
        /// The return inside try still runs the finally, so managed disposal calls
        /// base.Dispose(true) once and never reaches base.Dispose(false).
        /// </summary>
        protected override void Dispose(bool bManaged)
        {
            if (bManaged)
            {
                try
                {
                    finalMC();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        private void finalMC()
        {
        }
    }
}
