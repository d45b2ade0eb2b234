namespace CalvaVo
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axMSComm1 = new AxMSCommLib.AxMSComm();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox_bit = new System.Windows.Forms.RichTextBox();
            this.button_W_Rled = new System.Windows.Forms.Button();
            this.button_W_GLed = new System.Windows.Forms.Button();
            this.pictureBox_R = new System.Windows.Forms.PictureBox();
            this.pictureBox_G = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.textBox_RegShow = new System.Windows.Forms.TextBox();
            this.textBox_RegW = new System.Windows.Forms.TextBox();
            this.button_RegW = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.button_IntegerW = new System.Windows.Forms.Button();
            this.textBox_IntegerW = new System.Windows.Forms.TextBox();
            this.textBox_IntegerShow = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.button_FloatW = new System.Windows.Forms.Button();
            this.textBox_FloatW = new System.Windows.Forms.TextBox();
            this.textBox_FloatShow = new System.Windows.Forms.TextBox();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_In = new System.Windows.Forms.TextBox();
            this.textBox_Out = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer_Send = new System.Windows.Forms.Timer(this.components);
            this.timer_TimeOut = new System.Windows.Forms.Timer(this.components);
            this.timer_Read = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.axMSComm1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_R)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_G)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // axMSComm1
            // 
            this.axMSComm1.Enabled = true;
            this.axMSComm1.Location = new System.Drawing.Point(7, 347);
            this.axMSComm1.Name = "axMSComm1";
            this.axMSComm1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMSComm1.OcxState")));
            this.axMSComm1.Size = new System.Drawing.Size(38, 38);
            this.axMSComm1.TabIndex = 0;
            this.axMSComm1.OnComm += new System.EventHandler(this.axMSComm1_OnComm);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.richTextBox_bit);
            this.groupBox1.Controls.Add(this.button_W_Rled);
            this.groupBox1.Controls.Add(this.button_W_GLed);
            this.groupBox1.Controls.Add(this.pictureBox_R);
            this.groupBox1.Controls.Add(this.pictureBox_G);
            this.groupBox1.Location = new System.Drawing.Point(7, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 182);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "开关变量操作";
            // 
            // richTextBox_bit
            // 
            this.richTextBox_bit.Location = new System.Drawing.Point(10, 86);
            this.richTextBox_bit.Name = "richTextBox_bit";
            this.richTextBox_bit.ReadOnly = true;
            this.richTextBox_bit.Size = new System.Drawing.Size(211, 89);
            this.richTextBox_bit.TabIndex = 4;
            this.richTextBox_bit.Text = "说明：打开/关闭红灯即对v0.0写1/0，通过定时器周期读v0.0改变灯色，绿灯对应v0.1，在PEC系列，AIO系列以及DIO系列设备中V0.0和V0.1分别对应Modbus寄存器地址16768和16769";
            // 
            // button_W_Rled
            // 
            this.button_W_Rled.Location = new System.Drawing.Point(121, 59);
            this.button_W_Rled.Name = "button_W_Rled";
            this.button_W_Rled.Size = new System.Drawing.Size(51, 23);
            this.button_W_Rled.TabIndex = 3;
            this.button_W_Rled.Text = "打开";
            this.button_W_Rled.UseVisualStyleBackColor = true;
            this.button_W_Rled.Click += new System.EventHandler(this.button_W_Rled_Click);
            // 
            // button_W_GLed
            // 
            this.button_W_GLed.Location = new System.Drawing.Point(45, 59);
            this.button_W_GLed.Name = "button_W_GLed";
            this.button_W_GLed.Size = new System.Drawing.Size(51, 22);
            this.button_W_GLed.TabIndex = 2;
            this.button_W_GLed.Text = "打开";
            this.button_W_GLed.UseVisualStyleBackColor = true;
            this.button_W_GLed.Click += new System.EventHandler(this.button_W_GLed_Click);
            // 
            // pictureBox_R
            // 
            this.pictureBox_R.Image = global::CalvaVo.Properties.Resources.ico00001;
            this.pictureBox_R.Location = new System.Drawing.Point(130, 20);
            this.pictureBox_R.Name = "pictureBox_R";
            this.pictureBox_R.Size = new System.Drawing.Size(33, 34);
            this.pictureBox_R.TabIndex = 1;
            this.pictureBox_R.TabStop = false;
            // 
            // pictureBox_G
            // 
            this.pictureBox_G.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox_G.Image = global::CalvaVo.Properties.Resources.ico00001;
            this.pictureBox_G.InitialImage = null;
            this.pictureBox_G.Location = new System.Drawing.Point(53, 20);
            this.pictureBox_G.Name = "pictureBox_G";
            this.pictureBox_G.Size = new System.Drawing.Size(33, 34);
            this.pictureBox_G.TabIndex = 0;
            this.pictureBox_G.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTextBox1);
            this.groupBox2.Controls.Add(this.textBox_RegShow);
            this.groupBox2.Controls.Add(this.textBox_RegW);
            this.groupBox2.Controls.Add(this.button_RegW);
            this.groupBox2.Location = new System.Drawing.Point(245, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 182);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "寄存器操作";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 85);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(207, 91);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "说明：将输入框中的数值写入VW1，通过定时器周期读值，输出在输出框中。在PEC系列，AIO系列以及DIO系列设备中,VW1对应Modbus寄存器地址为2337";
            // 
            // textBox_RegShow
            // 
            this.textBox_RegShow.Location = new System.Drawing.Point(16, 22);
            this.textBox_RegShow.Name = "textBox_RegShow";
            this.textBox_RegShow.Size = new System.Drawing.Size(177, 21);
            this.textBox_RegShow.TabIndex = 3;
            // 
            // textBox_RegW
            // 
            this.textBox_RegW.Location = new System.Drawing.Point(16, 53);
            this.textBox_RegW.Name = "textBox_RegW";
            this.textBox_RegW.Size = new System.Drawing.Size(94, 21);
            this.textBox_RegW.TabIndex = 2;
            // 
            // button_RegW
            // 
            this.button_RegW.Location = new System.Drawing.Point(119, 49);
            this.button_RegW.Name = "button_RegW";
            this.button_RegW.Size = new System.Drawing.Size(76, 26);
            this.button_RegW.TabIndex = 1;
            this.button_RegW.Text = "写入";
            this.button_RegW.UseVisualStyleBackColor = true;
            this.button_RegW.Click += new System.EventHandler(this.button_RegW_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.richTextBox2);
            this.groupBox3.Controls.Add(this.button_IntegerW);
            this.groupBox3.Controls.Add(this.textBox_IntegerW);
            this.groupBox3.Controls.Add(this.textBox_IntegerShow);
            this.groupBox3.Location = new System.Drawing.Point(9, 191);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(229, 169);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "整数操作";
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(8, 72);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(211, 91);
            this.richTextBox2.TabIndex = 3;
            this.richTextBox2.Text = "说明：将输入框中的数值写入VD2，通过定时器周期读取值，输出在输出框中。在PEC系列，AIO系列以及DIO系列设备中,VD2对应Modbus寄存器地址为2338";
            // 
            // button_IntegerW
            // 
            this.button_IntegerW.Location = new System.Drawing.Point(130, 44);
            this.button_IntegerW.Name = "button_IntegerW";
            this.button_IntegerW.Size = new System.Drawing.Size(72, 24);
            this.button_IntegerW.TabIndex = 2;
            this.button_IntegerW.Text = "写入";
            this.button_IntegerW.UseVisualStyleBackColor = true;
            this.button_IntegerW.Click += new System.EventHandler(this.button_IntegerW_Click);
            // 
            // textBox_IntegerW
            // 
            this.textBox_IntegerW.Location = new System.Drawing.Point(24, 47);
            this.textBox_IntegerW.Name = "textBox_IntegerW";
            this.textBox_IntegerW.Size = new System.Drawing.Size(100, 21);
            this.textBox_IntegerW.TabIndex = 1;
            // 
            // textBox_IntegerShow
            // 
            this.textBox_IntegerShow.Location = new System.Drawing.Point(24, 19);
            this.textBox_IntegerShow.Name = "textBox_IntegerShow";
            this.textBox_IntegerShow.Size = new System.Drawing.Size(179, 21);
            this.textBox_IntegerShow.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.richTextBox3);
            this.groupBox4.Controls.Add(this.button_FloatW);
            this.groupBox4.Controls.Add(this.textBox_FloatW);
            this.groupBox4.Controls.Add(this.textBox_FloatShow);
            this.groupBox4.Location = new System.Drawing.Point(245, 191);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(220, 169);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "浮点数操作";
            // 
            // richTextBox3
            // 
            this.richTextBox3.Location = new System.Drawing.Point(7, 72);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(206, 91);
            this.richTextBox3.TabIndex = 3;
            this.richTextBox3.Text = "说明：将输入框中的数值写入VD4，通过定时器周期读取，输出在输出框中。在PEC系列，AIO系列以及DIO系列设备中,VD4对应Modbus寄存器地址为2340";
            // 
            // button_FloatW
            // 
            this.button_FloatW.Location = new System.Drawing.Point(119, 43);
            this.button_FloatW.Name = "button_FloatW";
            this.button_FloatW.Size = new System.Drawing.Size(74, 24);
            this.button_FloatW.TabIndex = 2;
            this.button_FloatW.Text = "写入";
            this.button_FloatW.UseVisualStyleBackColor = true;
            this.button_FloatW.Click += new System.EventHandler(this.button_FloatW_Click);
            // 
            // textBox_FloatW
            // 
            this.textBox_FloatW.Location = new System.Drawing.Point(17, 45);
            this.textBox_FloatW.Name = "textBox_FloatW";
            this.textBox_FloatW.Size = new System.Drawing.Size(93, 21);
            this.textBox_FloatW.TabIndex = 1;
            // 
            // textBox_FloatShow
            // 
            this.textBox_FloatShow.Location = new System.Drawing.Point(16, 19);
            this.textBox_FloatShow.Name = "textBox_FloatShow";
            this.textBox_FloatShow.Size = new System.Drawing.Size(176, 21);
            this.textBox_FloatShow.TabIndex = 0;
            // 
            // richTextBox4
            // 
            this.richTextBox4.Location = new System.Drawing.Point(471, 12);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.Size = new System.Drawing.Size(154, 348);
            this.richTextBox4.TabIndex = 5;
            this.richTextBox4.Text = "\n注意：\n\n  1.  连接设备的计算机必须存在端口号为1的串口（即Com1）。\n\n  2.  运行程序前，请将设备串口配置为9600，N，8，1，从设备，模块地址为1。\n\n  3.  通信不正常时，请检查连线，或查看是否有其他程序占有串口。写数据不成功时，请检查设备中是有程序修改此值。";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 402);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "接收：";
            // 
            // textBox_In
            // 
            this.textBox_In.Location = new System.Drawing.Point(91, 393);
            this.textBox_In.Name = "textBox_In";
            this.textBox_In.Size = new System.Drawing.Size(532, 21);
            this.textBox_In.TabIndex = 7;
            // 
            // textBox_Out
            // 
            this.textBox_Out.Location = new System.Drawing.Point(91, 368);
            this.textBox_Out.Name = "textBox_Out";
            this.textBox_Out.Size = new System.Drawing.Size(531, 21);
            this.textBox_Out.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 371);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "发送：";
            // 
            // timer_Send
            // 
            this.timer_Send.Tick += new System.EventHandler(this.timer_Send_Tick);
            // 
            // timer_TimeOut
            // 
            this.timer_TimeOut.Tick += new System.EventHandler(this.timer_TimeOut_Tick);
            // 
            // timer_Read
            // 
            this.timer_Read.Tick += new System.EventHandler(this.timer_Read_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 425);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_Out);
            this.Controls.Add(this.textBox_In);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox4);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.axMSComm1);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.Text = "Dcce串口通信例程";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axMSComm1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_R)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_G)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AxMSCommLib.AxMSComm axMSComm1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox_G;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox_R;
        private System.Windows.Forms.Button button_W_GLed;
        private System.Windows.Forms.Button button_W_Rled;
        private System.Windows.Forms.RichTextBox richTextBox_bit;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.TextBox textBox_RegShow;
        private System.Windows.Forms.TextBox textBox_RegW;
        private System.Windows.Forms.Button button_RegW;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.Button button_IntegerW;
        private System.Windows.Forms.TextBox textBox_IntegerW;
        private System.Windows.Forms.TextBox textBox_IntegerShow;
        private System.Windows.Forms.Button button_FloatW;
        private System.Windows.Forms.TextBox textBox_FloatW;
        private System.Windows.Forms.TextBox textBox_FloatShow;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_In;
        private System.Windows.Forms.TextBox textBox_Out;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer_Send;
        private System.Windows.Forms.Timer timer_TimeOut;
        private System.Windows.Forms.Timer timer_Read;
    }
}
