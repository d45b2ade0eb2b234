/*
 * Checks CrcCode against known Modbus checksums and checks each SendTask builder byte for byte,
 * together with the reply length it expects.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace CalvaVo.Tests
{
    /// <summary>
    /// The frame rules that every job rests on.
    /// </summary>
    [TestFixture]
    public class RulesTests
    {
        [Test]
        public void Crc16IsModbusLowByteFirst()
        {
            byte[] data = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A };
            // 0xCDC5 goes on the wire as C5 CD, low byte first.
            Assert.AreEqual(0xCDC5, CrcCode.GetCrc16UInt(data, data.Length));
            Assert.AreEqual(0xCDC5u, CrcCode.GetCrc16UInt(data));
            // For empty input the result is the initial value 0xFFFF.
            Assert.AreEqual(0xFFFF, CrcCode.GetCrc16UInt(new byte[0], 0));
            Assert.AreEqual(0xFFFFu, CrcCode.GetCrc16UInt(new byte[0]));
        }

        [Test]
        public void SendTaskFramesAndReplyLengths()
        {
            SendTask p = new SendTask();
            // 16768 is 0x4180, hence 41 80; the reply length is 5 + (1 + 7) / 8 = 6.
            p.InitReadBit(1, 1, 16768, 1);
            AssertFrame(p, 1, "01 01 41 80 00 01 E8 1E", 6);

            // 2337 is 0x0921; the reply length is 5 + 2 * 1 = 7.
            p.InitReadRegister(3, 1, 2337, 1);
            AssertFrame(p, 3, "01 03 09 21 00 01 D7 9C", 7);

            p.InitWriteBit(6, 1, 16769, new byte[] { 0x01 }, 1);
            AssertFrame(p, 6, "01 0F 41 81 00 01 01 01 DC 58", 8);

            p.InitWriteRegister(6, 1, 2338, new byte[] { 0x12, 0x34, 0x56, 0x78 }, 2);
            // Two registers give byte count 04; the reply to a write is always 8 bytes.
            AssertFrame(p, 6, "01 10 09 22 00 02 04 12 34 56 78 61 0A", 8);
        }

        private static void AssertFrame(SendTask p, int nID, string strFrame, int nRevLen)
        {
            Assert.AreEqual(nID, p.nID);
            // Only the first nSendLen bytes of the 256-byte buffer are compared.
            Assert.AreEqual(strFrame, string.Join(" ", p.szSend.Take(p.nSendLen).Select(b => b.ToString("X2"))));
            Assert.AreEqual(nRevLen, p.nRevLen);
        }
    }
}
