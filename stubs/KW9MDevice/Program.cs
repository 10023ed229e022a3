// KW9MDevice: a stand-in for Panasonic KW9M Eco-POWER METER units, for tries and tests; it is not the device.
// mono KW9MDevice.exe --units 1-3 [--tcp-port 5020] [--rtu-port 5021] [--registers FILE]
using System;
using System.Collections.Generic;
using System.Threading;

namespace KW9MDevice
{
    static class Program
    {
        static int Main(string[] args)
        {
            List<byte> ids = new List<byte>();
            int tcpPort = 5020;
            int rtuPort = 5021;
            string registerFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--units":
                        foreach (string part in args[i + 1].Split(','))
                        {
                            string[] r = part.Split('-');
                            for (int id = int.Parse(r[0]); id <= int.Parse(r[r.Length - 1]); id++)
                            {
                                ids.Add((byte)id);
                            }
                        }
                        break;
                    case "--tcp-port":
                        tcpPort = int.Parse(args[i + 1]);
                        break;
                    case "--rtu-port":
                        rtuPort = int.Parse(args[i + 1]);
                        break;
                    case "--registers":
                        registerFile = args[i + 1];
                        break;
                }
            }
            if (ids.Count == 0)
            {
                Console.Error.WriteLine("usage: mono KW9MDevice.exe --units 1-3 [--tcp-port 5020] [--rtu-port 5021] [--registers FILE]");
                return 2;
            }
            using (DeviceServer server = new DeviceServer(ids, registerFile))
            {
                server.Start(tcpPort, rtuPort);
                Console.WriteLine("KW9M stand-in, units {0}", string.Join(",", ids));
                Console.WriteLine("Modbus TCP on 127.0.0.1:{0}", server.TcpPort);
                Console.WriteLine("Modbus RTU over TCP on 127.0.0.1:{0}", server.RtuPort);
                Console.WriteLine("Enter stops.");
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            return 0;
        }
    }
}
