using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace CalvaVo.Tests
{
    /// <summary>
    /// The jobs through a real Form1, shown as Program.Main shows it, with COM1 pointing at the
    /// device stand-in.
    /// </summary>
    [TestFixture]
    public class Form1Tests
    {
        private Process m_Device;
        // Started as slave 2, so it never answers the program's slave-1 requests.
        private Process m_OtherDevice;
        private string m_strDevice;
        private string m_strOtherDevice;
        private Form1 m_Form = null;

        /// <summary>
        /// Runs once per fixture, so the devices' coils and registers keep what one test wrote for
        /// the tests that follow.
        /// </summary>
        [TestFixtureSetUp]
        public void StartDevices()
        {
            m_Device = StartDevice(1, out m_strDevice);
            m_OtherDevice = StartDevice(2, out m_strOtherDevice);
        }

        [TestFixtureTearDown]
        public void StopDevices()
        {
            m_Device.Kill();
            m_OtherDevice.Kill();
        }

        [TearDown]
        public void CloseForm()
        {
            // The device serves one connection at a time, so each test's form is disposed before
            // the next test creates its own.
            if (m_Form != null) m_Form.Dispose();
            m_Form = null;
        }

        [Test]
        public void StartSendsAndShowsReplies()
        {
            ShowForm(m_strDevice);
            // The prefix matches a frame for slave 1 whose function code begins with 0, such as 01
            // or 03, in both the sent and the received box.
            Assert.IsTrue(WaitFor(() => Text("textBox_Out").StartsWith("01 0") && Text("textBox_In").StartsWith("01 0")));
        }

        [TestCase("button_W_Rled", "pictureBox_R", "Red")]
        [TestCase("button_W_GLed", "pictureBox_G", "Lime")]
        public void LampButtonTurnsLampOnAndOff(string strButton, string strPicture, string strOnColor)
        {
            ShowForm(m_strDevice);
            Button button = Find<Button>(strButton);
            PictureBox picture = Find<PictureBox>(strPicture);
            button.PerformClick();
            // The lamp's colour is read from one pixel of its image and compared as an ARGB value
            // with the named colour.
            Assert.IsTrue(WaitFor(() => button.Text == "关闭" && Colour(picture) == Color.FromName(strOnColor).ToArgb()));
            button.PerformClick();
            Assert.IsTrue(WaitFor(() => button.Text == "打开" && Colour(picture) == Color.Gray.ToArgb()));
        }

        [TestCase("textBox_RegW", "button_RegW", "textBox_RegShow", "4660")]
        [TestCase("textBox_IntegerW", "button_IntegerW", "textBox_IntegerShow", "-123456")]
        [TestCase("textBox_FloatW", "button_FloatW", "textBox_FloatShow", "3.5")]
        public void WrittenValueIsReadBack(string strInput, string strButton, string strShow, string strValue)
        {
            ShowForm(m_strDevice);
            Find<TextBox>(strInput).Text = strValue;
            Find<Button>(strButton).PerformClick();
            // The read-back box must equal the typed text exactly, so a value that comes back
            // formatted differently, such as 3.50, fails.
            Assert.IsTrue(WaitFor(() => Text(strShow) == strValue));
        }

        [Test]
        public void RequestWithNoReplyTimesOut()
        {
            ShowForm(m_strOtherDevice);
            // Slave 2 ignores every slave-1 frame, so only the form's timeout can fill this box.
            Assert.IsTrue(WaitFor(() => Text("textBox_In") == "TimeOut."));
        }

        [Test]
        public void QueueHoldsAtMostOneOfEachReadWhenNoReplyComes()
        {
            ShowForm(m_strOtherDevice);
            // Without OnlyOneTask five reads join every 700 ms while one leaves every 300 ms.
            Assert.IsFalse(WaitFor(() => QueuedCount() > 4, 3000));
            // Reads are still being sent even though none is answered.
            Assert.IsTrue(Text("textBox_Out").StartsWith("01 0"));
        }

        [Test]
        public void PortThatCannotOpenShowsErrorAndSendsNothing()
        {
            // A null value removes COM1, so opening the port throws and the form shows its error
            // box while it is being shown.
            Assert.AreEqual("打开串口失败", CloseMessageBox(() => ShowForm(null)));
            Assert.IsFalse(WaitFor(() => Text("textBox_Out") != "", 1000));
        }

        [TestCase("textBox_RegW", "button_RegW")]
        [TestCase("textBox_IntegerW", "button_IntegerW")]
        [TestCase("textBox_FloatW", "button_FloatW")]
        public void TextThatIsNoNumberShowsErrorAndWritesNothing(string strInput, string strButton)
        {
            ShowForm(m_strDevice);
            Find<TextBox>(strInput).Text = "abc";
            Assert.AreEqual("输入参数错误.", CloseMessageBox(() => Find<Button>(strButton).PerformClick()));
            // No frame starting with 01 10, the write-registers function, may go out within 1.5 s.
            Assert.IsFalse(WaitFor(() => Text("textBox_Out").StartsWith("01 10"), 1500));
        }

        private static Process StartDevice(int nSlave, out string strAddress)
        {
            // Port 0 lets the system pick a free port, which is released again so that the device
            // can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/ModbusDevice/bin/Debug/ModbusDevice.exe");
            // The arguments follow the device's usage: the port first, then the slave address.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + strExe + "\" " + nPort + " " + nSlave);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process device = Process.Start(info);
            // It prints its first line once it listens.
            device.StandardOutput.ReadLine();
            strAddress = "127.0.0.1:" + nPort;
            return device;
        }

        private void ShowForm(string strCom1)
        {
            // AxMSComm reads this variable of the test process when the port opens.
            Environment.SetEnvironmentVariable("COM1", strCom1);
            m_Form = new Form1();
            m_Form.Show();
        }

        private T Find<T>(string strName) where T : Control
        {
            // The search is recursive, and it throws when no control has this name.
            return (T)m_Form.Controls.Find(strName, true)[0];
        }

        private string Text(string strName)
        {
            return Find<TextBox>(strName).Text;
        }

        private static int Colour(PictureBox picture)
        {
            return ((Bitmap)picture.Image).GetPixel(16, 16).ToArgb();
        }

        /// <summary>
        /// The task count that the 发送 box shows after its frame.
        /// </summary>
        private int QueuedCount()
        {
            string strOut = Text("textBox_Out");
            int nAt = strOut.IndexOf("任务个数：");
            // Everything after the label is parsed as the count; when the label is missing, the
            // count is 0.
            return nAt < 0 ? 0 : Convert.ToInt32(strOut.Substring(nAt + "任务个数：".Length));
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or the time is up.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int nMilliseconds = 5000)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(nMilliseconds);
            // The condition is checked before the deadline, so a condition that already holds
            // returns true at once.
            while (!condition())
            {
                if (DateTime.Now > deadline) return false;
                // Timer ticks, including the port's receive polling, run only here.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Runs the action, closes the message box that it brings up from a timer, as a user
        /// would, and returns the box's text (null when none came).
        /// </summary>
        private static string CloseMessageBox(Action action)
        {
            string strText = null;
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
            // loop of MessageBox.Show.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    // Mono's message box keeps its text in this field.
                    strText = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // Stopped before closing, so a second tick cannot read a box that is already
                    // closing.
                    timer.Stop();
                    form.Close();
                    return;
                }
            };
            timer.Start();
            action();
            // When no box appeared, strText is still null.
            timer.Dispose();
            return strText;
        }
    }
}
