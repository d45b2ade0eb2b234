/*
 * Computes the CRC-16 used by Modbus RTU: start at 0xFFFF, then for each byte shift right eight
 * times, XOR-ing the reflected polynomial 0xA001 whenever a 1 bit falls out. The two overloads run
 * the same algorithm and differ only in how many bytes they read and the type they return.
 */
using System;

namespace CalvaVo
{
    public static class CrcCode
    {
        /// <summary>
        /// Reads only the first nLen bytes, so a buffer can carry room for the CRC itself; nLen
        /// above data.Length throws IndexOutOfRangeException.
        /// </summary>
        public static UInt16 GetCrc16UInt(byte[] data, int nLen)
        {
            int i = 0;
            int j = 0;
            UInt16 crc16val = 0xFFFF;
            UInt16 po = 0xA001;
            UInt16 ch = 0;
            for (i = 0; i < nLen; i++)
            {
                ch = data[i];
                crc16val = (UInt16)(crc16val ^ ch);
                for (j = 0; j < 8; j++)
                {
                    // Example: after XOR with 0x01, 0xFFFE has low bit 0 and becomes 0x7FFF;
                    // 0x7FFF has low bit 1 and becomes 0x3FFF ^ 0xA001 = 0x9FFE.
                    if ((crc16val % 2) == 1)
                    {
                        crc16val = (UInt16)(crc16val / 2);
                        crc16val = (UInt16)(crc16val ^ po);
                    }
                    else
                        crc16val = (UInt16)(crc16val / 2);
                }
            }
            return crc16val;
        }

        /// <summary>
        /// Covers the whole array; the result always stays within 16 bits, because every step
        /// shifts right or XORs values no wider than 16 bits.
        /// </summary>
        public static UInt32 GetCrc16UInt(byte[] data)
        {

            int ilen = data.Length;//数据长度data.Length
            int i = 0;
            int j = 0;
            UInt32 crc16val = 0xFFFF;
            UInt32 po = 0xA001;
            UInt32 ch = 0;
            for (i = 0; i < ilen; i++)
            {
                ch = data[i];
                crc16val = crc16val ^ ch;
                for (j = 0; j < 8; j++)
                {
                    if ((crc16val % 2) == 1)
                    {
                        crc16val = crc16val / 2;
                        crc16val = crc16val ^ po;
                    }
                    else
                        crc16val = crc16val / 2;
                }
            }
            return crc16val;
        }
    }
}
