/*
 * Exercises the communication classes against a KW9MDevice server serving units 1 to 3 on
 * loopback, and against frames built and parsed without a socket. StartDevice and Connect are
 * shared with the other test classes. StartDevice must run first, because Connect takes its port
 * from the running server and fails the test if Open does not succeed. The frame tests reach
 * protected builders and parsers through small subclasses. The Mewtocol checks append a block
 * check computed by BccOf.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using KW9MDevice;
using NorriDex;
using Xunit;

namespace NorriDex.Tests
{
    public class CommTests
    {
        // 起動済みスタンドイン (ユニット1-3) へ接続した MCComm
        internal static MCComm Connect(DeviceServer dev, TcpSettings.ModbusProtocol protocol, int timeout = 1000, int retry = 1)
        {
            NetworkSettings net = new NetworkSettings();
            net.Tcp.IP_Address = "127.0.0.1";
            net.Tcp.Protocol = protocol;
            // MODBUS_TCP goes to the server's TCP port, and any other protocol goes to its RTU
            // port.
            net.Tcp.RemotePort = protocol == TcpSettings.ModbusProtocol.MODBUS_TCP ? dev.TcpPort : dev.RtuPort;
            net.Tcp.broadcastInterval = 20;
            net.Timeout = timeout;
            net.Retry = retry;
            MCComm comm = MCComm.createComm(net);
            Assert.True(comm.Open());
            return comm;
        }

        internal static DeviceServer StartDevice()
        {
            // xunit のシャドウコピー先には registers がないので出力フォルダのものを渡す
            DeviceServer dev = new DeviceServer(new byte[] { 1, 2, 3 }, AppDomain.CurrentDomain.BaseDirectory + "/KW9MDevice.registers");
            // The tests never assume fixed port numbers: they read the bound ports back through
            // TcpPort and RtuPort.
            dev.Start(0, 0);
            return dev;
        }

        [Theory]
        [InlineData(TcpSettings.ModbusProtocol.MODBUS_TCP)]
        [InlineData(TcpSettings.ModbusProtocol.MODBUS_RTU)]
        public void RecvParams_ReadsUnitRegisters(TcpSettings.ModbusProtocol protocol)
        {
            using (DeviceServer dev = StartDevice())
            using (MCComm comm = Connect(dev, protocol))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();

                // RecvParams converts unit 2's register words into typed, scaled and enum
                // properties, and records CONNECT for that unit in the status.
                Assert.True(p.RecvParams(2, comm, st));
                Assert.Equal(AppStatus.UNIT_STATUS.CONNECT, st.unitStatus[2]);
                Assert.Equal(KWMParams.KW_Types.KW9M_ADVANCED, p.KW9M.KW_type);
                Assert.Equal(9600, p.KW9M.comSetting.BaudRate);
                Assert.Equal(ComSettings.ComParity.Even, p.KW9M.comSetting.Parity);
                Assert.Equal(KW9MParams.PhaseWireSystem.PWS_1P3W, p.KW9M.PhaseWire);
                Assert.Equal((short)25, p.KW9M.TempCorrection);
                Assert.Equal((ushort)150, p.KW9M.ConvesionRatio_MinusP);
                Assert.Equal((ushort)240, p.KW9M.ConvesionRatio_PlusT[3]);
                Assert.Equal((ushort)4, p.KW9M.Luminance);
                Assert.Equal(70000u, p.KW9M.demand_30PlsRate);
            }
        }

        [Fact]
        public void ExceptionResponse_SetsErrorFields()
        {
            using (DeviceServer dev = StartDevice())
            using (MCComm comm = Connect(dev, TcpSettings.ModbusProtocol.MODBUS_TCP))
            {
                short[] values = new short[2];
                // Reading 2 registers at 2000 on unit 1 draws a Modbus exception reply. The read
                // returns false, and the comm keeps the unit, exception code 2 and the function as
                // the text "0x03".
                Assert.False(comm.RecvParams(1, 2000, 2, values));
                Assert.True(comm.RcvErrResp);
                Assert.Equal(2, comm.ErrorCode);
                Assert.Equal(1, comm.ErrorUnit);
                Assert.Equal("0x03", comm.ErrorFunction);
            }
        }

        [Fact]
        public void SilentUnit_FailsAfterRetries()
        {
            using (DeviceServer dev = StartDevice())
            using (MCComm comm = Connect(dev, TcpSettings.ModbusProtocol.MODBUS_TCP, 300, 2))
            {
                short value = 0;
                Stopwatch sw = Stopwatch.StartNew();
                // Unit 9 is not served, so no reply arrives. With timeout 300 and Retry 2 the read
                // makes three attempts, hence the bound of 3 × 300 = 900 ms less 50 ms slack.
                // RcvErrResp stays false because nothing was received.
                Assert.False(comm.RecvParamInt16(9, 51, ref value));
                Assert.True(sw.ElapsedMilliseconds >= 3 * 300 - 50, sw.ElapsedMilliseconds.ToString());
                Assert.False(comm.RcvErrResp);
            }
        }

        [Fact]
        public void RtuOnEth_PeerClosesWhileAwaitingReply_ReadFails()
        {
            // A bare listener on an OS-chosen port acts as the peer. It accepts one connection,
            // reads the request and closes, so no reply ever comes.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() => { using (TcpClient c = listener.AcceptTcpClient()) { c.GetStream().Read(new byte[256], 0, 256); } });   // 要求を読んで切断
            NetworkSettings net = new NetworkSettings();
            net.Tcp.IP_Address = "127.0.0.1";
            net.Tcp.Protocol = TcpSettings.ModbusProtocol.MODBUS_RTU;
            net.Tcp.RemotePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            net.Timeout = 1000;
            net.Retry = 0;
            using (MCComm comm = MCComm.createComm(net))
            {
                Assert.False(comm.isOpen);
                Assert.True(comm.Open());
                short value = 0;
                // The read runs on a task so that Wait(5000) fails the test if RecvParamInt16
                // blocks after the peer closes, instead of returning false.
                Task<bool> read = Task.Run(() => comm.RecvParamInt16(1, 51, ref value));
                Assert.True(read.Wait(5000));
                Assert.False(read.Result);
                comm.Close();
                Assert.False(comm.isOpen);
            }
            listener.Stop();
        }

        /// <summary>
        /// Exposes MCModbusRtu's protected builder, CRC, end-of-frame check and parser. Disasm
        /// parses as unit 1, function 3, address 0, one register.
        /// </summary>
        class Rtu : MCModbusRtu
        {
            public byte[] Packet(byte unit, byte fc, int addr, int num, short[] values) { return createPacket(unit, fc, addr, num, values); }
            public ushort Crc(byte[] buf, int n) { return calcCRC(buf, n); }
            public bool End(byte[] buf, int n) { return IsEndOfPacket(buf, n); }
            public short[] Disasm(byte[] buf) { return disasmPacket(1, 3, 0, 1, buf); }
        }

        [Fact]
        public void ModbusRtu_PacketCrcAndEndOfPacket()
        {
            Rtu rtu = new Rtu();
            // A frame is unit, function, then start address and register count as big-endian
            // pairs, then two CRC bytes. Ten registers from 0 give 0,0,0,10.
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 10, 0xC5, 0xCD }, rtu.Packet(1, MCComm.F_3HOLD_READ, 0, 10, new short[10]));
            // Take(6) and Take(11) drop the CRC. Function 6 writes 0x1234 at 70 (0x46). Function
            // 16 writes 2 registers at 51 (0x33) with byte count 4, and -2 goes out as 0xFF,0xFE.
            Assert.Equal(new byte[] { 1, 6, 0, 70, 0x12, 0x34 }, rtu.Packet(1, MCComm.F_6HOLD_STRREG, 70, 1, new short[] { 0x1234 }).Take(6));
            Assert.Equal(new byte[] { 1, 16, 0, 51, 0, 2, 4, 0xFF, 0xFE, 0, 7 }, rtu.Packet(1, MCComm.F_16HOLD_STRREGS, 51, 2, new short[] { -2, 7 }).Take(11));

            // A one-register reply, whose CRC over the first five bytes is stored low byte first
            // to make a 7-byte frame.
            byte[] resp = { 1, 3, 2, 0x12, 0x34, 0, 0 };
            ushort crc = rtu.Crc(resp, 5);
            resp[5] = (byte)crc;
            resp[6] = (byte)(crc >> 8);
            // The frame length follows from the byte count: 3 header + 2 data + 2 CRC = 7, so 6
            // bytes are incomplete. An exception reply (function 0x83) is complete at 5 bytes.
            Assert.False(rtu.End(resp, 6));
            Assert.True(rtu.End(resp, 7));
            Assert.False(rtu.End(new byte[] { 1, 0x83, 2, 0 }, 4));
            Assert.True(rtu.End(new byte[] { 1, 0x83, 2, 0, 0 }, 5));
            Assert.Equal(new short[] { 0x1234 }, rtu.Disasm(resp));
            resp[4] ^= 1;
            Assert.Null(rtu.Disasm(resp));   // CRC不一致
        }

        /// <summary>
        /// Exposes MCMewtocol's protected builder, reply parser, register decoder and last-function
        /// field.
        /// </summary>
        class Mewtocol : MCMewtocol
        {
            public byte[] Packet(byte unit, string cmd, string data) { return createPacket(unit, cmd, data); }
            public int Disasm(string packet, string cmd, ref string data) { return disasmPacket(Encoding.ASCII.GetBytes(packet), 1, cmd, ref data); }
            public short[] Regs(string data) { return disasmRegs(data); }
            public string LastFunction { get { return lastFunction; } }
        }

        [Fact]
        public void Mewtocol_PacketBuildAndParse()
        {
            Mewtocol mew = new Mewtocol();
            // A command is %, the two-digit unit, #, the command and its data, then a
            // two-hex-digit BCC and a carriage return.
            Assert.Equal("%01#RCSX00001D\r", Encoding.ASCII.GetString(mew.Packet(1, "RCS", "X0000")));
            // Unit 0 is written as FF, while unit 100 yields no packet.
            Assert.StartsWith("%FF#WD", Encoding.ASCII.GetString(mew.Packet(0, "WD", "")));
            Assert.Null(mew.Packet(100, "RD", ""));
            Assert.False(mew.isOpen);
            Assert.False(mew.SendParams(0, 51, 1, new short[1]));   // 放送: パケットは作られ、閉じたポートには送らない
            Assert.Equal("WD", mew.LastFunction);

            string data = null;
            // A $ reply returns 0 and hands back the data after the echoed command. Regs reads
            // each four hex digits low byte first, so 6300 is 0x0063 = 99 and FFFF is -1.
            Assert.Equal(0, mew.Disasm("%01$RD6300FFFF" + BccOf("%01$RD6300FFFF") + "\r", "RD", ref data));
            Assert.Equal(new short[] { 99, -1 }, mew.Regs(data));

            // An ! reply returns its error code and sets RcvErrResp and ErrorCode. A wrong BCC
            // returns -4.
            Assert.Equal(0x61, mew.Disasm("%01!61" + BccOf("%01!61") + "\r", "RD", ref data));
            Assert.True(mew.RcvErrResp);
            Assert.Equal(0x61, mew.ErrorCode);
            Assert.Equal(-4, mew.Disasm("%01$RD6300FFFF00\r", "RD", ref data));   // BCC不一致
            mew.Dispose();
        }

        /// <summary>
        /// XORs every character, including the leading %, and formats the byte as two upper-case
        /// hex digits.
        /// </summary>
        static string BccOf(string s)
        {
            byte bcc = 0;
            foreach (char c in s)
            {
                bcc ^= (byte)c;
            }
            return bcc.ToString("X2");
        }
    }
}
