using System;

namespace CalvaVo
{
    /// <summary>
    /// One Modbus RTU request: the frame to send and the length of the reply that it asks for.
    /// Address, function code, start and count go high byte first, the CRC low byte first.
    /// </summary>
    public class SendTask
    {
        //任务编号
        public int nID = 0;
        /// <summary>
        /// The frame is in the first nSendLen bytes.
        /// </summary>
        public byte[] szSend = new byte[256];
        public int nSendLen = 0;
        /// <summary>
        /// Exact length of the reply, address to CRC.
        /// </summary>
        public int nRevLen = 0;

        /// <summary>
        /// 读线圈 (0x01)
        /// </summary>
        public void InitReadBit(int nID, int nAddr, int nStart, int nCount)
        {
            InitHead(nID, nAddr, 0x01, nStart, nCount);
            AddCrc(6);
            // Address, function code, byte count, the bits packed 8 to a byte, CRC.
            nRevLen = 5 + (nCount + 7) / 8;
        }

        /// <summary>
        /// 读保持寄存器 (0x03)
        /// </summary>
        public void InitReadRegister(int nID, int nAddr, int nStart, int nCount)
        {
            InitHead(nID, nAddr, 0x03, nStart, nCount);
            AddCrc(6);
            nRevLen = 5 + 2 * nCount;
        }

        /// <summary>
        /// 写多个线圈 (0x0F). data holds the bits packed low bit first.
        /// </summary>
        public void InitWriteBit(int nID, int nAddr, int nStart, byte[] data, int nCount)
        {
            InitHead(nID, nAddr, 0x0F, nStart, nCount);
            AddData(data, (nCount + 7) / 8);
            // The reply echoes address, function code, start and count.
            nRevLen = 8;
        }

        /// <summary>
        /// 写多个寄存器 (0x10). data is already in wire order, high byte first.
        /// </summary>
        public void InitWriteRegister(int nID, int nAddr, int nStart, byte[] data, int nCount)
        {
            InitHead(nID, nAddr, 0x10, nStart, nCount);
            AddData(data, 2 * nCount);
            nRevLen = 8;
        }

        private void InitHead(int nID, int nAddr, byte nFunc, int nStart, int nCount)
        {
            this.nID = nID;
            szSend[0] = (byte)nAddr;
            szSend[1] = nFunc;
            szSend[2] = (byte)(nStart >> 8);
            szSend[3] = (byte)nStart;
            szSend[4] = (byte)(nCount >> 8);
            szSend[5] = (byte)nCount;
        }

        private void AddData(byte[] data, int nBytes)
        {
            szSend[6] = (byte)nBytes;
            Array.Copy(data, 0, szSend, 7, nBytes);
            AddCrc(7 + nBytes);
        }

        private void AddCrc(int nLen)
        {
            UInt16 crc = CrcCode.GetCrc16UInt(szSend, nLen);
            szSend[nLen] = (byte)(crc & 0xFF);
            szSend[nLen + 1] = (byte)(crc >> 8);
            nSendLen = nLen + 2;
        }
    }
}
