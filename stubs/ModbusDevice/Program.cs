// Stand-in for the controller: a Modbus RTU slave on a local TCP port in place of the serial line.
// Usage: ModbusDevice.exe PORT [SLAVE]. It serves one connection at a time and answers functions
// 0x01, 0x03, 0x0F and 0x10 for its slave address from and into its own coils and holding registers,
// all 0 at start. A frame with a wrong CRC, another slave address or another function gets no
// answer, as on a real line.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CalvaVo;

namespace ModbusDevice
{
    static class Program
    {
        // RTU frames end with a silence on the line; here, no byte for this long.
        private const int FRAME_GAP_US = 20000;

        private static bool[] m_Coils = new bool[65536];
        private static ushort[] m_Registers = new ushort[65536];
        private static byte m_Slave = 1;

        static void Main(string[] args)
        {
            if (args.Length > 1) m_Slave = Convert.ToByte(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[0]));
            listener.Start();
            Console.WriteLine("Modbus slave " + m_Slave + " listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                using (Socket client = listener.AcceptSocket())
                {
                    // A master that goes away ends only its own connection.
                    try { Serve(client); }
                    catch (SocketException) { }
                }
            }
        }

        private static void Serve(Socket client)
        {
            List<byte> frame = new List<byte>();
            byte[] buf = new byte[256];
            while (true)
            {
                if (client.Poll(FRAME_GAP_US, SelectMode.SelectRead))
                {
                    int n = client.Receive(buf);
                    if (n == 0) return;
                    frame.AddRange(new ArraySegment<byte>(buf, 0, n));
                }
                else if (frame.Count > 0)
                {
                    byte[] reply = Answer(frame.ToArray());
                    if (reply != null) client.Send(reply);
                    frame.Clear();
                }
            }
        }

        /// <summary>
        /// The reply to one request frame, with its CRC, or null for no answer.
        /// </summary>
        private static byte[] Answer(byte[] req)
        {
            int nLen = req.Length;
            if (nLen < 8 || req[0] != m_Slave
                || CrcCode.GetCrc16UInt(req, nLen - 2) != (req[nLen - 2] | req[nLen - 1] << 8))
                return null;
            int nStart = req[2] << 8 | req[3];
            int nCount = req[4] << 8 | req[5];
            List<byte> reply = new List<byte>();
            reply.AddRange(new byte[] { req[0], req[1] });
            switch (req[1])
            {
                case 0x01:
                    {
                        byte[] bits = new byte[(nCount + 7) / 8];
                        for (int i = 0; i < nCount; i++)
                            if (m_Coils[nStart + i]) bits[i / 8] |= (byte)(1 << (i % 8));
                        reply.Add((byte)bits.Length);
                        reply.AddRange(bits);
                        break;
                    }
                case 0x03:
                    {
                        reply.Add((byte)(2 * nCount));
                        for (int i = 0; i < nCount; i++)
                        {
                            reply.Add((byte)(m_Registers[nStart + i] >> 8));
                            reply.Add((byte)m_Registers[nStart + i]);
                        }
                        break;
                    }
                case 0x0F:
                    {
                        for (int i = 0; i < nCount; i++)
                            m_Coils[nStart + i] = (req[7 + i / 8] & (1 << (i % 8))) != 0;
                        reply.AddRange(new byte[] { req[2], req[3], req[4], req[5] });
                        break;
                    }
                case 0x10:
                    {
                        for (int i = 0; i < nCount; i++)
                            m_Registers[nStart + i] = (ushort)(req[7 + 2 * i] << 8 | req[8 + 2 * i]);
                        reply.AddRange(new byte[] { req[2], req[3], req[4], req[5] });
                        break;
                    }
                default:
                    return null;
            }
            UInt16 crc = CrcCode.GetCrc16UInt(reply.ToArray(), reply.Count);
            reply.Add((byte)(crc & 0xFF));
            reply.Add((byte)(crc >> 8));
            return reply.ToArray();
        }
    }
}
