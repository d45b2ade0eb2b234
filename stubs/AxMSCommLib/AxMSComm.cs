// Stand-in for the Microsoft Comm Control (the MSComm ActiveX control), which does not exist under
// Mono. The serial line is a local TCP connection: port N connects to the host:port in the
// environment variable COMN, for example COM1=127.0.0.1:5021. Only what CalvaVo uses is here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Forms;

namespace MSCommLib
{
    public enum InputModeConstants
    {
        comInputModeText = 0,
        comInputModeBinary = 1
    }

    public enum OnCommConstants
    {
        comEvReceive = 2
    }
}

namespace AxMSCommLib
{
    public class AxMSComm : Control, ISupportInitialize
    {
        private TcpClient m_Client = null;
        private List<byte> m_InBuffer = new List<byte>();
        // Polls the connection on the UI thread, so OnComm is raised there.
        private Timer m_Timer = new Timer();

        public AxMSComm()
        {
            m_Timer.Interval = 10;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        public event EventHandler OnComm;

        public AxHost.State OcxState { get; set; }
        public short _CommPort { get; set; }
        public string Settings { get; set; }
        public MSCommLib.InputModeConstants InputMode { get; set; }
        public short InputLen { get; set; }
        public short RThreshold { get; set; }
        public short CommEvent { get; private set; }

        /// <summary>
        /// Opening throws when COM&lt;_CommPort&gt; is not set or nothing listens there, as a
        /// missing or busy port does.
        /// </summary>
        public bool PortOpen
        {
            get { return m_Client != null; }
            set
            {
                if (value == PortOpen) return;
                if (value)
                {
                    string strPort = Environment.GetEnvironmentVariable("COM" + _CommPort);
                    if (strPort == null)
                        throw new InvalidOperationException("COM" + _CommPort + " is not set.");
                    string[] hostPort = strPort.Split(':');
                    m_Client = new TcpClient(hostPort[0], Convert.ToInt32(hostPort[1]));
                    m_Timer.Enabled = true;
                }
                else
                {
                    m_Timer.Enabled = false;
                    m_Client.Close();
                    m_Client = null;
                    m_InBuffer.Clear();
                }
            }
        }

        /// <summary>
        /// Setting it (to 0) empties the receive buffer, bytes that have arrived but not yet been
        /// seen included.
        /// </summary>
        public short InBufferCount
        {
            get { return (short)m_InBuffer.Count; }
            set
            {
                Receive();
                m_InBuffer.Clear();
            }
        }

        /// <summary>
        /// Takes InputLen bytes, or all when InputLen is 0, out of the receive buffer.
        /// </summary>
        public object Input
        {
            get
            {
                int nLen = (InputLen == 0) ? m_InBuffer.Count : Math.Min((int)InputLen, m_InBuffer.Count);
                byte[] data = m_InBuffer.GetRange(0, nLen).ToArray();
                m_InBuffer.RemoveRange(0, nLen);
                // Binary mode, the one CalvaVo sets.
                return data;
            }
        }

        public object Output
        {
            set
            {
                byte[] data = (byte[])value;
                m_Client.GetStream().Write(data, 0, data.Length);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        private bool Receive()
        {
            if (m_Client == null || m_Client.Available == 0) return false;
            byte[] data = new byte[m_Client.Available];
            int nLen = m_Client.GetStream().Read(data, 0, data.Length);
            m_InBuffer.AddRange(new ArraySegment<byte>(data, 0, nLen));
            return nLen > 0;
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if (Receive() && RThreshold > 0 && m_InBuffer.Count >= RThreshold)
            {
                CommEvent = (short)MSCommLib.OnCommConstants.comEvReceive;
                if (OnComm != null) OnComm(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PortOpen = false;
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
