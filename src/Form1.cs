/*
 * Drives a Modbus device on COM1 through the MSComm control, keeping one request on the wire at a
 * time. timer_Read enqueues five read requests every 700 ms, and the write buttons enqueue write
 * requests. SendPackage takes the head of m_pTaskList into m_SendTask and transmits it. The
 * request completes either in axMSComm1_OnComm, once exactly nRevLen bytes have arrived, or in
 * timer_TimeOut after 300 ms. Either path clears m_SendTask and calls SendPackage again. When the
 * queue is empty, timer_Send retries every 10 ms, so this send loop never stops once the port is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxMSCommLib;

namespace CalvaVo
{
    public partial class Form1 : Form
    {
//定义常量
        private const int MOD_ADDR = 1;
        //任务编号
        private const int READ_RED_LED = 1;
        private const int READ_GREEN_LED = 2;
        private const int READ_REGISTER = 3;
        private const int READ_INTERGER = 4;
        private const int READ_FLOAT = 5;
        /// <summary>
        /// Every write shares this one ID, so writes are never deduplicated and their replies are
        /// consumed without being parsed.
        /// </summary>
        private const int WRITE = 6;
        //超时判断
        private const int TIME_OUT = 300;
        /// <summary>
        /// Milliseconds to wait before checking an empty queue again.
        /// </summary>
        private const int SEND_TIME = 10;

        private const int READ_TIME = 700;

        /// <summary>
        /// The request awaiting a reply; while it is non-null SendPackage sends nothing, which
        /// keeps replies matched to their requests.
        /// </summary>
        private SendTask m_SendTask = null;
        /// <summary>
        /// FIFO queue; SendPackage always takes index 0.
        /// </summary>
        private List<SendTask> m_pTaskList = new List<SendTask>();

        /// <summary>
        /// Last state read from the device; the toggle buttons write the opposite of these values.
        /// </summary>
        private bool m_bGreenOpen = false;
        private bool m_bRedOpen = false;
        
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If opening fails, the timers are never started, so nothing is ever sent.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                OpenPort();
            }
            catch (Exception)
            {
                MessageBox.Show("打开串口失败");   
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        private void OpenPort()
        {
            this.axMSComm1._CommPort = 1;
            // Binary mode makes Input return a byte array, which the cast in axMSComm1_OnComm
            // relies on.
            this.axMSComm1.InputMode = MSCommLib.InputModeConstants.comInputModeBinary;
            this.axMSComm1.Settings = "9600,n,8,1";

            // Only a fresh open starts the read timer and the send loop, so calling this twice
            // does not start a second loop.
            if (!this.axMSComm1.PortOpen)
            {
                this.axMSComm1.PortOpen = true;
                //开启数据请求定时器
                this.timer_Read.Interval = READ_TIME;
                this.timer_Read.Enabled = true;
                SendPackage();
            }
        }

        /// <summary>
        /// 发送通信包的函数
        /// </summary>
        private void SendPackage()
        {
            if (m_SendTask != null) return;
            // An empty queue arms timer_Send, which calls back in here after 10 ms; this keeps the
            // loop polling.
            if (m_pTaskList.Count == 0)
            {
                timer_Send.Interval = SEND_TIME;
                timer_Send.Enabled = true;
                return;
            }

            m_SendTask = m_pTaskList[0];
            m_pTaskList.Remove(m_SendTask);

            // Clears stale bytes so they don't count toward the reply. RThreshold set to the
            // expected reply length makes OnComm fire with comEvReceive once that many bytes are
            // buffered.
            this.axMSComm1.InBufferCount = 0;
            this.axMSComm1.InputLen = 0;
            axMSComm1.RThreshold = (short)m_SendTask.nRevLen;
            
            StringBuilder strsend = new StringBuilder();
            for (int i = 0; i < m_SendTask.nSendLen; i++)
            {
                strsend.Append(m_SendTask.szSend[i].ToString("X2"));
                strsend.Append(" ");
            }
            strsend.Append("  任务个数：");
            strsend.Append(m_pTaskList.Count);
            textBox_Out.Text = strsend.ToString();

            // Sends exactly nSendLen bytes of szSend.
            byte[] Sendbyte = new byte [m_SendTask.nSendLen];
            Array.Copy(m_SendTask.szSend, Sendbyte, m_SendTask.nSendLen);
            this.axMSComm1.Output = Sendbyte;
            // The timeout clock starts only after the frame is written.
            timer_TimeOut.Interval = TIME_OUT;
            timer_TimeOut.Enabled = true;
        }

        /// <summary>
        /// 时间到了，发送任务
        /// </summary>
        private void timer_Send_Tick(object sender, EventArgs e)
        {
            // Disabled first so it fires once; SendPackage re-arms it if the queue is still empty.
            timer_Send.Enabled = false;
            SendPackage();
        }

        /// <summary>
        /// 处理超时的定时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_TimeOut_Tick(object sender, EventArgs e)
        {
            // A request with no reply is dropped, not retried; the next queued task goes out.
            this.m_SendTask = null;
            this.timer_TimeOut.Enabled = false;
            this.textBox_In.Text = "TimeOut.";
            SendPackage();
        }

        /// <summary>
        /// Holds the candidate for OnlyOneTask, because List.Find only passes each list element to
        /// its predicate.
        /// </summary>
        private SendTask pCommTask = null;
        /// <summary>
        /// 是否已经有这个任务了
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool OnlyOneTask(SendTask p)
        {
            if (pCommTask == null)
            {
                return false;
            }
            // Matches on ID only, so at most one queued read per ID; the request in flight is no
            // longer in the list and is not counted.
            if (pCommTask.nID == p.nID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 定时发送 数据读取请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Read_Tick(object sender, EventArgs e)
        {
            // Addresses: 16768 and 16769 are single bits; 2337 is one register; 2338 and 2340 are
            // two registers each.
            SendTask p = new SendTask();
            p. InitReadBit(READ_RED_LED, MOD_ADDR, 16768, 1);
            pCommTask = p;
            if (m_pTaskList.Find(OnlyOneTask) == null)
                m_pTaskList.Add(p);

            p = new SendTask();
            p.InitReadBit(READ_GREEN_LED, MOD_ADDR, 16769, 1);
            pCommTask = p;
            if (m_pTaskList.Find(OnlyOneTask) == null)
                m_pTaskList.Add(p);

            p = new SendTask();
            p.InitReadRegister(READ_REGISTER, MOD_ADDR, 2337, 1);
            pCommTask = p;
            if (m_pTaskList.Find(OnlyOneTask) == null)
                m_pTaskList.Add(p);

            p = new SendTask();
            p.InitReadRegister(READ_INTERGER, MOD_ADDR, 2338, 2);
            pCommTask = p;
            if (m_pTaskList.Find(OnlyOneTask) == null)
                m_pTaskList.Add(p);

            p = new SendTask();
            p.InitReadRegister(READ_FLOAT, MOD_ADDR, 2340, 2);
            pCommTask = p;
            if (m_pTaskList.Find(OnlyOneTask) == null)
                m_pTaskList.Add(p);
        }

        private void axMSComm1_OnComm(object sender, EventArgs e)
        {
            // Events with no pending request are ignored.
            if (m_SendTask == null)
            {
                return;
            }

            int nCount = this.axMSComm1.InBufferCount;
            // Any other byte count is left to a later event or to the timeout.
            if ((this.axMSComm1.CommEvent == (short)MSCommLib.OnCommConstants.comEvReceive) 
                && (nCount == m_SendTask.nRevLen))
            {
                //确认返回的数据长度是否接受任务定义长度
                StringBuilder strsend = new StringBuilder();
                byte[] bCommBuf = (byte[])this.axMSComm1.Input;

                for (int i = 0; i < nCount; i++)
                {
                    strsend.Append(bCommBuf[i].ToString("X2"));
                    strsend.Append(" ");
                }
                textBox_In.Text = strsend.ToString();

                //*处理读取数据*
                switch (m_SendTask.nID)
                {
                    // Index 3 is the first data byte, after the address, function code and byte
                    // count.
                    case READ_RED_LED:
                        {
                            OnRedRead(bCommBuf[3]);
                            break;
                        }
                    case READ_GREEN_LED:
                        {
                            OnGreenRead(bCommBuf[3]);
                            break;
                        }
                    case READ_REGISTER:
                        {
                            OnRegisterRead(bCommBuf);
                            break;
                        }
                    case READ_INTERGER:
                        {
                            OnIntegerRead(bCommBuf);
                            break;
                        }
                    case READ_FLOAT:
                        {
                            OnFloatRead(bCommBuf);
                            break;
                        }
                    case WRITE:
                        {
                            break;
                        }
                    default:
                        {}break;
                }

                // Order matters: clear the request and stop its timeout before sending the next
                // one.
                m_SendTask = null;
                timer_TimeOut.Enabled = false;
                SendPackage();
            }
        }

        private void OnRedRead(byte value)
        {
            // Only bit 0 of the first data byte decides the light's state.
            m_bRedOpen = (1 == (value & 0x01));
            if (m_bRedOpen)
            {
                this.pictureBox_R.Image = global::CalvaVo.Properties.Resources.ico00003;
                this.button_W_Rled.Text = "关闭";
            }
            else
            {
                this.pictureBox_R.Image = global::CalvaVo.Properties.Resources.ico00001;
                this.button_W_Rled.Text = "打开";
            }
        }

        private void OnGreenRead(byte value)
        {
            m_bGreenOpen = (1 == (value & 0x01));
            if (m_bGreenOpen)
            {
                this.pictureBox_G.Image = global::CalvaVo.Properties.Resources.ico00002;
                this.button_W_GLed.Text = "关闭";
            }
            else
            {
                this.pictureBox_G.Image = global::CalvaVo.Properties.Resources.ico00001;
                this.button_W_GLed.Text = "打开";
            }

        }

        private void OnRegisterRead(byte[] pV)
        {
            int nDataStart = 3;
            // The device sends each register high byte first; swapping suits little-endian
            // BitConverter. Example: 01 02 gives {02,01}, read as 0x0102 = 258.
            byte[] temp = { pV[nDataStart + 1], pV[nDataStart] };
            ushort Value = BitConverter.ToUInt16(temp, 0);
            textBox_RegShow.Text = Value.ToString();
        }

        private void OnIntegerRead(byte[] pV)
        {
            int nDataStart = 3;
            // Bytes are swapped within each register, but register order is kept, so the first
            // register is the low word. Example: 00 01 00 00 gives {01,00,00,00}, which reads as
            // 1.
            byte[] temp = { pV[nDataStart + 1], pV[nDataStart], pV[nDataStart + 3], pV[nDataStart + 2] };
            int Value = BitConverter.ToInt32(temp, 0);
            textBox_IntegerShow.Text = Value.ToString();
        }

        private void OnFloatRead(byte[] pV)
        {
            int nDataStart = 3;
            // Same register layout as OnIntegerRead, read as an IEEE single.
            byte[] temp = { pV[nDataStart + 1], pV[nDataStart], pV[nDataStart + 3], pV[nDataStart + 2] };
            float Value = BitConverter.ToSingle(temp, 0);
            textBox_FloatShow.Text = Value.ToString();
        }

        private void button_W_GLed_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] bWrite = new byte[1];
                SendTask pTask = new SendTask();
                // The value written is the opposite of the last read state, not of the button
                // text. The picture updates only when a later read returns.
                if (!m_bGreenOpen)
                    bWrite[0] = 0x01;
                else
                    bWrite[0] = 0x00;

                // Only enqueued; it goes out when the send loop reaches it.
                pTask.InitWriteBit(WRITE, MOD_ADDR, 16769, bWrite, 1);
                m_pTaskList.Add(pTask);
            }
            catch (System.Exception)
            {   
                return;
            }
        }

        private void button_W_Rled_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] bWrite = new byte[1];
                SendTask pTask = new SendTask();
                if (!m_bRedOpen)
                {
                    bWrite[0] = 0x01;
                }
                else
                    bWrite[0] = 0x00;

                pTask.InitWriteBit(WRITE, MOD_ADDR, 16768, bWrite, 1);
                m_pTaskList.Add(pTask);
            }
            catch (System.Exception)
            {
                return;
            }
        }

        private void button_RegW_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric input, or a value outside 0..65535, throws and is reported below.
                ushort uV = Convert.ToUInt16(textBox_RegW.Text);
                byte[] bWrite = BitConverter.GetBytes(uV);
                SendTask pTask = new SendTask();
                // Puts each register into high-byte-first order. Example: 258 gives GetBytes
                // {02,01}, which becomes {01,02}.
                ChangeVar(bWrite, 2);
                pTask.InitWriteRegister(WRITE, MOD_ADDR,2337, bWrite,1);
                m_pTaskList.Add(pTask);
            }
            catch (System.Exception)
            {
                MessageBox.Show("输入参数错误.");
                return;
            }
        }

        private void button_IntegerW_Click(object sender, EventArgs e)
        {
            try
            {
                SendTask pTask = new SendTask();
                int iV = Convert.ToInt32(textBox_IntegerW.Text);
                byte[] bWrite  = BitConverter.GetBytes(iV);
                // Example: 1 gives {01,00,00,00}, which becomes {00,01,00,00}. The low word goes
                // to 2338, mirroring OnIntegerRead.
                ChangeVar(bWrite, 4);
                pTask.InitWriteRegister(WRITE, MOD_ADDR, 2338, bWrite, 2);
                m_pTaskList.Add(pTask);
            }
            catch (System.Exception)
            {
                MessageBox.Show("输入参数错误.");
                return;
            }
        }

        private void button_FloatW_Click(object sender, EventArgs e)
        {
            try
            {
                SendTask pTask = new SendTask();
                float InputFloat = Convert.ToSingle(textBox_FloatW.Text);
                byte[] InputBytes = BitConverter.GetBytes(InputFloat);
                // Same layout as the integer write, so OnFloatRead reads the value back unchanged.
                ChangeVar(InputBytes,4);
                pTask.InitWriteRegister(WRITE, MOD_ADDR, 2340, InputBytes, 2);
                m_pTaskList.Add(pTask);
            }
            catch (System.Exception)
            {
                MessageBox.Show("输入参数错误.");
                return;
            }
        }

        private void ChangeVar(byte[] bTemp, int nlen)
        {
            // Odd lengths are left untouched; otherwise each byte pair swaps in place.
            if (nlen % 2 != 0) return;
            for (int i = 0; i < nlen / 2; i++)
            {
                byte b = bTemp[2 * i];
                bTemp[2 * i] = bTemp[2 * i + 1];
                bTemp[2 * i + 1] = b;
            }
        }

    }

    static class Program
    {
        /// <summary>
        /// Then main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
