// KW9MDevice: a stand-in for Panasonic KW9M Eco-POWER METER units, for tries and tests; it is not the device.
// 保持レジスタを Modbus TCP と、Modbus RTU フレーム (CRC) over TCP で返す (MCModbusRtuOnEth 用)。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace KW9MDevice
{
    public class DeviceServer : IDisposable
    {
        private Dictionary<byte, Dictionary<int, ushort>> units = new Dictionary<byte, Dictionary<int, ushort>>();
        private List<TcpListener> listeners = new List<TcpListener>();
        private List<TcpClient> clients = new List<TcpClient>();

        public int TcpPort { get; private set; }
        public int RtuPort { get; private set; }

        /// <summary>
        /// registerFile が null なら exe の横の KW9MDevice.registers
        /// </summary>
        public DeviceServer(IEnumerable<byte> unitIds, string registerFile)
        {
            if (registerFile == null)
            {
                registerFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KW9MDevice.registers");
            }
            string[] lines = File.ReadAllLines(registerFile);
            foreach (byte id in unitIds)
            {
                Dictionary<int, ushort> table = new Dictionary<int, ushort>();
                foreach (string line in lines)
                {
                    string[] f = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length >= 2)
                    {
                        table[int.Parse(f[0])] = (ushort)int.Parse(f[1]);
                    }
                }
                units[id] = table;
            }
        }

        public ushort GetRegister(byte unitId, int address)
        {
            lock (units)
            {
                return units[unitId][address];
            }
        }

        public void SetRegister(byte unitId, int address, ushort value)
        {
            lock (units)
            {
                units[unitId][address] = value;
            }
        }

        /// <summary>
        /// 0 = 空いているポート。どちらも 127.0.0.1 で待つ
        /// </summary>
        public void Start(int tcpPort, int rtuPort)
        {
            TcpPort = Listen(tcpPort, false);
            RtuPort = Listen(rtuPort, true);
        }

        private int Listen(int port, bool rtu)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        lock (clients)
                        {
                            clients.Add(client);
                        }
                        new Thread(() => Serve(client, rtu)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            foreach (TcpListener listener in listeners)
            {
                listener.Stop();
            }
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
            }
        }

        // 1 接続で複数の要求を順に処理する
        private void Serve(TcpClient client, bool rtu)
        {
            byte[] buf = new byte[1024];
            int len = 0;
            try
            {
                NetworkStream stream = client.GetStream();
                int n;
                while ((n = stream.Read(buf, len, buf.Length - len)) > 0)
                {
                    len += n;
                    int size;
                    while (0 < (size = FrameSize(buf, len, rtu)) && size <= len)
                    {
                        byte[] resp = Answer(buf, size, rtu);
                        if (resp != null)
                        {
                            stream.Write(resp, 0, resp.Length);
                        }
                        Array.Copy(buf, size, buf, 0, len - size);
                        len -= size;
                    }
                    if (len == buf.Length)
                    {
                        len = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        // 要求フレームの長さ (0 = まだ足りない)
        private static int FrameSize(byte[] buf, int len, bool rtu)
        {
            if (!rtu)
            {
                return len < 6 ? 0 : 6 + (buf[4] << 8 | buf[5]);
            }
            if (len < 2)
            {
                return 0;
            }
            switch (buf[1])
            {
                case 3:
                case 6:
                    return 8;
                case 16:
                    return len < 7 ? 0 : 9 + buf[6];
                default:
                    return len;     // 未知の機能: 届いた分を 1 フレームとする
            }
        }

        private byte[] Answer(byte[] buf, int size, bool rtu)
        {
            int p = rtu ? 0 : 6;
            int end = rtu ? size - 2 : size;
            if (rtu ? (end < 2 || Crc(buf, end) != (buf[end] | buf[end + 1] << 8)) : (end < 8 || (buf[2] | buf[3]) != 0))
            {
                return null;
            }
            byte[] pdu = Process(buf[p], buf, p + 1, end);
            if (pdu == null)
            {
                return null;
            }
            byte[] resp = new byte[pdu.Length + (rtu ? 3 : 7)];
            int q = 0;
            if (!rtu)
            {
                resp[0] = buf[0];
                resp[1] = buf[1];
                resp[4] = (byte)((pdu.Length + 1) >> 8);
                resp[5] = (byte)(pdu.Length + 1);
                q = 6;
            }
            resp[q] = buf[p];
            Array.Copy(pdu, 0, resp, q + 1, pdu.Length);
            if (rtu)
            {
                ushort crc = Crc(resp, pdu.Length + 1);
                resp[pdu.Length + 1] = (byte)crc;
                resp[pdu.Length + 2] = (byte)(crc >> 8);
            }
            return resp;
        }

        // req[p] = 機能コード。応答の PDU、応答しないときは null
        private byte[] Process(byte unit, byte[] req, int p, int end)
        {
            lock (units)
            {
                if (unit != 0 && !units.ContainsKey(unit))
                {
                    return null;
                }
                byte fc = req[p];
                int addr = end - p < 5 ? 0 : req[p + 1] << 8 | req[p + 2];
                int qty = fc == 6 ? 1 : end - p < 5 ? 0 : req[p + 3] << 8 | req[p + 4];
                byte code = 0;
                if (fc != 3 && fc != 6 && fc != 16)
                {
                    code = 1;
                }
                else if (qty < 1 || 125 < qty || end - p < (fc == 16 ? 6 + qty * 2 : 5))
                {
                    code = 3;
                }
                List<Dictionary<int, ushort>> tables = new List<Dictionary<int, ushort>>();
                if (unit == 0)
                {
                    tables.AddRange(units.Values);   // 放送: 全ユニットへ書き、応答しない
                }
                else
                {
                    tables.Add(units[unit]);
                }
                for (int i = 0; code == 0 && i < qty; i++)
                {
                    foreach (Dictionary<int, ushort> t in tables)
                    {
                        if (!t.ContainsKey(addr + i))
                        {
                            code = 2;
                        }
                    }
                }
                if (code == 0 && fc != 3)
                {
                    foreach (Dictionary<int, ushort> t in tables)
                    {
                        for (int i = 0; i < qty; i++)
                        {
                            int v = fc == 6 ? p + 3 : p + 6 + i * 2;
                            t[addr + i] = (ushort)(req[v] << 8 | req[v + 1]);
                        }
                    }
                }
                if (unit == 0)
                {
                    return null;
                }
                if (code != 0)
                {
                    return new byte[] { (byte)(fc | 0x80), code };
                }
                if (fc != 3)
                {
                    byte[] echo = new byte[5];
                    Array.Copy(req, p, echo, 0, 5);
                    return echo;
                }
                byte[] pdu = new byte[2 + qty * 2];
                pdu[0] = 3;
                pdu[1] = (byte)(qty * 2);
                for (int i = 0; i < qty; i++)
                {
                    pdu[2 + i * 2] = (byte)(tables[0][addr + i] >> 8);
                    pdu[3 + i * 2] = (byte)tables[0][addr + i];
                }
                return pdu;
            }
        }

        // CRC-16/MODBUS
        private static ushort Crc(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }
    }
}
